/*
 * Holds the scene-wide state of this city level as a singleton: story and puzzle flags, the
 * current room, rooms the player may not enter, vent status and the window countdown. Other
 * scripts read and set it through Instance, for example to build sequence names. Save and Restore
 * hook into the save system's late events and store each value under a tag made of this
 * GameObject's name and the field name. On load, Restore also restarts work that depends on the
 * restored flags: the end sequence, the office worker puzzle and the window countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectstatesSETCityTwo : MonoBehaviour
{
    public bool washerUp = true;
    public Vector2 positionBeforeExit = Vector2.zero;
    /// <summary>
    /// Current room name, which BikLookBik appends to build a sequence name. It is restored only
    /// together with positionBeforeExit.
    /// </summary>
    public string InRoom = "OfficeEntrance";
    public bool guardScaredByScrate;
    public bool waterMainBroke = false;
    public bool gametroninrobotbody = false;
    public bool usedMop = false;
    public bool startedTimer = false;
    public bool EndSequenceTriggered = false;
    public bool scrateOfficeWorkerPuzzle = false;

    /// <summary>
    /// Set in Awake by the latest instance to wake and cleared on application quit. No other check
    /// for a second instance is made.
    /// </summary>
    private static ObjectstatesSETCityTwo instance = null;
    public static ObjectstatesSETCityTwo Instance { get { return instance; } }

    /// <summary>
    /// Names that CanEnterRoom rejects. AddRoomCannotEnter keeps the list free of duplicates, and
    /// the whole list is saved.
    /// </summary>
    List<string> RoomsCannotEnter = new List<string>();

    /// <summary>
    /// Scratch dictionaries that Save rebuilds and Restore replaces. Their key strings must match
    /// between the two methods.
    /// </summary>
    private Dictionary<string,bool> boolSaves = new Dictionary<string, bool>();
    private Dictionary<string, float> floatSaves = new Dictionary<string, float>();
    /// <summary>
    /// Seconds left before the security guard comes to the window. Restore resets any saved value
    /// under half of windowTimerMax back to full.
    /// </summary>
    private float windowTimerMax = 12f;
    private float windowTimer = 12f;

    void Awake()
    {
        instance = this;
    }

    void OnApplicationQuit()
    {
        instance = null;
    }

    /// <summary>
    /// Save and Restore run on the save system's late events only while this component is enabled.
    /// </summary>
    void OnEnable()
    {
        SaveSystemV1.SaveLate += Save;
        SaveSystemV1.LoadLate += Restore;
    }

    void OnDisable()
    {
        SaveSystemV1.SaveLate -= Save;
        SaveSystemV1.LoadLate -= Restore;
    }


    /// <summary>
    /// Takes one name or a comma-separated list, and only the list form has its spaces removed. So
    /// "A, B" adds "A" and "B", while a lone " A" is stored with its space. Names already in the
    /// list are skipped.
    /// </summary>
    public void AddRoomCannotEnter(string room)
    {
        if (room.Contains(","))
        {
            string[] RoomsCannotEnterTemp = room.Replace(" ", string.Empty).Split(',');
            foreach (string thisRoom in RoomsCannotEnterTemp)
            {
                if (!RoomsCannotEnter.Contains(thisRoom))
                {
                    RoomsCannotEnter.Add(thisRoom);
                }
            }
        }
        else
        {
            if (!RoomsCannotEnter.Contains(room))
            {
              RoomsCannotEnter.Add(room);
            }
           
        }
    }

    /// <summary>
    /// Removes one matching entry; a name not in the list changes nothing.
    /// </summary>
    public void AllowEnterRoom(string room)
    {
        RoomsCannotEnter.Remove(room);
    }

    public bool CanEnterRoom(string room)
    {
        if (RoomsCannotEnter.Contains(room))
        {
            return false;
        }
        return true;
      
    }

    /// <summary>
    /// Sets startedTimer so that a save made mid-countdown restarts the timer on load. It waits out
    /// any running sequence, then lowers windowTimer by one each second, so the default 12 takes
    /// about 12 seconds.
    /// </summary>
    public IEnumerator WindowTimer()
    {
        startedTimer = true;
        while (SequenceController.Instance.sequenceRunning)
        {
            yield return null;
        }

        while (windowTimer>0f)
        {
            yield return new WaitForSeconds(1f);
            windowTimer--;
        }
       
        // Before firing, it waits until no sequence runs, iMode is off and time is not paused,
        // then waits one more frame. The guard sequence starts only if the mop has not been used.
        while (SequenceController.Instance.sequenceRunning || GameManager.Instance.iMode || Time.timeScale==0f)
        {
            yield return null;
        }
        yield return null;
        if (!usedMop)
        {
            SequenceController.Instance.StartSequence("SecurityAtWindow");
        }

    }

    #region Vent stuff

    private bool invents;

    public bool Invents { get { return invents; } }

    /// <summary>
    /// Vent state also drives the flashlight: entering the vents turns it on and leaving turns it
    /// off.
    /// </summary>
    public void SetInVents(bool setInVents)
    {
        invents = setInVents;
        if (invents)
        {
            ToggleFlashlight.On();
        }
        else
        {
            ToggleFlashlight.Off();
        }
    }

    #endregion

    #region Save and Load

    /// <summary>
    /// Each tag is the save file plus "?tag=" plus this GameObject's name and the field name.
    /// Restore must build identical strings.
    /// </summary>
    void Save()
    {
        //washerUp
        ES2.Save<bool>(washerUp, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "washerUp");

        //positionBeforeExit
        ES2.Save<Vector2>(positionBeforeExit, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "positionBeforeExit");

        //InRoom
        ES2.Save<string>(InRoom, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "InRoom");

        //RoomsCannotEnter
        ES2.Save<string>(RoomsCannotEnter, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "RoomsCannotEnter");

        //guardScaredByScrate
        ES2.Save<bool>(guardScaredByScrate, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "guardScaredByScrate");

        //waterMainBroke
        ES2.Save<bool>(waterMainBroke, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "waterMainBroke");

        //gametroninrobotbody
        ES2.Save<bool>(gametroninrobotbody, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "gametroninrobotbody");

        // Cleared first because Dictionary.Add throws on a key left over from an earlier save.
        boolSaves.Clear();
        //invents
        boolSaves.Add("invents", invents);
        boolSaves.Add("usedMop", usedMop);
        boolSaves.Add("startedTimer", startedTimer);
        boolSaves.Add("EndSequenceTriggered", EndSequenceTriggered);
        boolSaves.Add("scrateOfficeWorkerPuzzle", scrateOfficeWorkerPuzzle);
        ES2.Save<string, bool>(boolSaves, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "boolSaves");

        floatSaves.Clear();
        //floatSaves
        floatSaves.Add("windowTimer", windowTimer);
        ES2.Save<string, float>(floatSaves, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "floatSaves");




    }

    /// <summary>
    /// Only washerUp is loaded without an existence check. Every other field keeps its current
    /// value when its tag is absent.
    /// </summary>
    void Restore()
    {
        //washerUp
        washerUp = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "washerUp");

        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "guardScaredByScrate"))
        {
            guardScaredByScrate = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "guardScaredByScrate");
        }
        if(ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "waterMainBroke"))
        {
            waterMainBroke = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "waterMainBroke");
        }
        // InRoom is restored under the positionBeforeExit check, and Save writes both of them
        // every time.
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "positionBeforeExit"))
        {
            //positionBeforeExit
            positionBeforeExit = ES2.Load<Vector2>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "positionBeforeExit");

            //InRoom
            InRoom = ES2.Load<string>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "InRoom");
        }
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "RoomsCannotEnter"))
        {
            //RoomsCannotEnter
            RoomsCannotEnter = ES2.LoadList<string>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "RoomsCannotEnter");
        }
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "gametroninrobotbody"))
        {
            //gametroninrobotbody
            gametroninrobotbody = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "gametroninrobotbody");
        }

        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "boolSaves"))
        {
            boolSaves.Clear();
            boolSaves = ES2.LoadDictionary<string, bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "boolSaves");
            // "invents" is read without a key check because Save always writes it. SetInVents also
            // switches the flashlight.
            SetInVents(boolSaves["invents"]);

            if (boolSaves.ContainsKey("usedMop"))
            {
                usedMop = boolSaves["usedMop"];
            }
            if (boolSaves.ContainsKey("EndSequenceTriggered"))
            {
                EndSequenceTriggered = boolSaves["EndSequenceTriggered"];
                // A save taken after the end sequence began restarts it through
                // WaitForStateToLoad.
                if (EndSequenceTriggered)
                {
                    StartCoroutine(WaitForStateToLoad());
                }
            }
            if (boolSaves.ContainsKey("scrateOfficeWorkerPuzzle"))
            {
                scrateOfficeWorkerPuzzle = boolSaves["scrateOfficeWorkerPuzzle"];
                // Rebuilds the puzzle in progress: saving is blocked, the office worker patrols
                // again and its discovery check is re-enabled.
                if (scrateOfficeWorkerPuzzle)
                {
                    SaveSystemV1.Instance.SetAllowSaving(false);
                    GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<AdventureAIPatrolAdvanced>().StartPatrolling(true);
                   GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().enabled = true;
                }
               
            }
        }
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "floatSaves"))
        {
            floatSaves.Clear();
            floatSaves = ES2.LoadDictionary<string, float>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "floatSaves");

            // startedTimer comes from the bool dictionary loaded above, and it is restored only
            // when float data exists.
            if (boolSaves.ContainsKey("startedTimer"))
            {
                startedTimer = boolSaves["startedTimer"];
            }

            windowTimer = floatSaves["windowTimer"];
            // With a max of 12 the threshold is 6, so a saved 4 becomes 12 and a saved 8 is kept.
            if (windowTimer < windowTimerMax / 2f)
            {
                windowTimer = windowTimerMax;
            }
            if (!usedMop && startedTimer)
            {
                StartCoroutine(WindowTimer());
            }
            
        }
        
    }

    /// <summary>
    /// Waits while saveLoaded stays true, then shows the wait cursor for one second before starting
    /// StarEndSequence.
    /// </summary>
    IEnumerator WaitForStateToLoad()
    {
        while (SaveSystemV1.Instance.saveLoaded)
        {
            yield return null;
        }
        AO.MouseWaitIcon(true);
        yield return new WaitForSeconds(1f);
        
        SequenceController.Instance.StartSequence("StarEndSequence");
        
    }
   
    #endregion
}
