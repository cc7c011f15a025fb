/*
 * Keeps game-wide story progress and settings in one object that survives scene loads, with a
 * static Instance for access. Three story-state enums sit beside four dictionaries of bool, int,
 * enum and float values, each keyed by its own enum. Awake seeds every enum member with a default,
 * so the getters find keys until a restore or reset clears them. SaveGlobalVars and
 * RestoreGlobalVars write and read all of it through ES2 under tags built from the save file path
 * and this object's name. RESET reruns Awake to rebuild the defaults, and static members track
 * platform and dev or demo mode.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Only the first copy to Awake is kept; later copies destroy themselves, so scenes can each hold
/// one without duplicating state.
/// </summary>
public class GlobalVariablesHolder : MonoBehaviour
{
    //set in editor
    public GearItems[] gearItems;

    public enum BriberioState
    {
        Default,
        AfterDocking,
        AfterEscape,
        MeetingMercs,
        MeetingMercsPart2,
        DefeatedMercs,
        DefeatedMercsWandering,
        HounsMonsterAreaTopLevel,
        HounsMonsterAreaBottomLevel,
        HounsMonsterAreaInsideTube,
        BikBeforeBrownieParty,
        BikBriberioGotoSET,
        BriberioPullAwayFromBasteCutScene,
        BriberioPullIntoBasteStation,
        BriberioPullAwayFromStation,
        SETIntro,
		UFOComesToBaste,
		UFOLeavesBaste,
        ChasedFromSETToOrbit,
		OrbitBasteEnd,
		BriberioPullAwayFromBasteAfterFinalTalkingSeq,
        LeaveBasteEND,
        UFOsAroundEarth,
        ENDWander,
        TalkTatenenAfterFire,
        UFOAsteroidApproach,
        UFOAsteroidEscape
    }
    /// <summary>
    /// Saved and restored under the tag suffix "CurrentBriberioState", not under this field's name.
    /// </summary>
    public BriberioState CurrentLateroursState;

    public enum BasteFarmState
    {
        Default,
        BackWithTalandra,
        BasteIntroduction,
        BikPuzzleBegin,
        LookingOverLedge,
        WindmillArea,
        CliffArea,
        DefeatedUmarians,
        BackAtFarmAfterSETBattle
    }
    /// <summary>
    /// Stored under the tag suffix "CurrentBasteState".
    /// </summary>
    public BasteFarmState CurrentBasteFarmState;

    public enum SETRuralState
    {
        Default,
        BikSearching,
        AmmutSearching,
        RoadToFarm,
        BikJunkyard
    }

    public SETRuralState CurrentSETRuralState;

    /// <summary>
    /// Static, so it spans every copy of this component; RESET sets it back to false so Awake
    /// reinitialises instead of destroying.
    /// </summary>
    private static  bool loadedGlVH = false;
    /// <summary>
    /// Keys come from the enum below; Awake adds one entry for every member, and RestoreGlobalVars
    /// adds only the keys found in the save.
    /// </summary>
    private Dictionary<GLBoolVarsEnums, bool> GlobalBoolVars = new Dictionary<GLBoolVarsEnums, bool>();
    private Dictionary<GLIntVarsEnums, int> GlobalIntVars = new Dictionary<GLIntVarsEnums, int>();
    private Dictionary<GLEnumVarsEnums, GLEnumVarsEnumsValues> GlobalEnumVars = new Dictionary<GLEnumVarsEnums, GLEnumVarsEnumsValues>();
    private Dictionary<GLFloatVarsEnums, float> GlobalFloatVars = new Dictionary<GLFloatVarsEnums, float>();

    public enum GLBoolVarsEnums
    {
        Default,
        hasLiquerBottle,
		hasBreadSliceTatenenTable,
		hasBreadSlice,
		hasMetalTray,
		hasLunchMeat,
		completedSandwichPuzzle,
		hasMop,
		hasFireExt,
        readIntroInvInstructions,
        readInventoryInstructions
    }

    public enum GLIntVarsEnums
    {
        Default
    }

    public enum GLEnumVarsEnums
    {
        Default
    }

    public enum GLEnumVarsEnumsValues
    {
        Default
    }

    public enum GLFloatVarsEnums
    {
        Default,
        MainVolume,
        PlayerWalkSpeed,
        EffectsVolume,
        MusicVolume
    }

    public enum Platform
    {
        Default,
        Mobile
    }

    /// <summary>
    /// Set from the runtime platform at startup, or forced by the dev-mode setter below.
    /// </summary>
    private static Platform _currentPlatform = Platform.Default;
    public static Platform currentPlatform
    {
        get
        { return _currentPlatform; }
    }
    public static void SetCurrentPlatformDEVMODE(Platform newPlat)
    {
        _currentPlatform = newPlat;
        Debug.Log("Platform Set to: " + newPlat.ToString());
        AO.cursor.SetPlatform();
    }

    /// <summary>
    /// iPhone, Android and WP8 players count as Mobile; every other runtime counts as Default.
    /// </summary>
    public static void SetCurrentPlatform()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.WP8Player)
        {
            //do stuff for mobile
            _currentPlatform = Platform.Mobile;
        }
        else
            _currentPlatform = Platform.Default;

        // The cursor is told only when AO.cursor is set.
        if (AO.cursor != null)
        {
            AO.cursor.SetPlatform();
        }
    }


    public static bool devMode = false;
    private static bool _demoMode = false;
    public static bool demoMode
    {
        get
        { return _demoMode; }
    }

    /// <summary>
    /// Sends the opposite of the current devMode to every component on "Main Camera" and its
    /// children that has an EnableDevMode method.
    /// </summary>
    public void ToggleDevMode()
    {
        if (!devMode)
        {
            TurnOffNextSceneButton(true);
            GameObject.Find("Main Camera").BroadcastMessage("EnableDevMode", true);
        }
        else
        {
            TurnOffNextSceneButton(false);
            GameObject.Find("Main Camera").BroadcastMessage("EnableDevMode", false);
        }
    }

    public void TurnOffNextSceneButton(bool on)
    {
    }

    /// <summary>
    /// A missing key logs an error and returns false instead of throwing; keys go missing after a
    /// restore from a save that lacks them.
    /// </summary>
    public bool GetGlobalBoolVar(GLBoolVarsEnums inputKey)
    {
        if(GlobalBoolVars.ContainsKey(inputKey))
            return GlobalBoolVars[inputKey];
        Debug.Log("ERROR! " + inputKey.ToString() + " does not exist!!");
        return false;
    }
    /// <summary>
    /// Indexer assignment adds a new key or overwrites an existing one, so setting never fails.
    /// </summary>
    public void SetGlobalBoolVar(GLBoolVarsEnums inputKey, bool newVal)
    {
        GlobalBoolVars[inputKey] = newVal;
    }

    public int GetGlobalIntVar(GLIntVarsEnums inputKey)
    {
        if (GlobalIntVars.ContainsKey(inputKey))
            return GlobalIntVars[inputKey];
        Debug.Log("ERROR! " + inputKey.ToString() + " does not exist!!");
        return 0;
    }
    public void SetGlobalIntVar(GLIntVarsEnums inputKey, int newVal)
    {
        GlobalIntVars[inputKey] = newVal;
    }

    public float GetGlobalFloatVar(GLFloatVarsEnums inputKey)
    {
        if (GlobalFloatVars.ContainsKey(inputKey))
            return GlobalFloatVars[inputKey];        
        Debug.Log("ERROR! " + inputKey.ToString() + " does not exist!!");
        return 0f;
    }
    public void SetGlobalFloatVar(GLFloatVarsEnums inputKey, float newVal)
    {
        GlobalFloatVars[inputKey] = newVal;
    }

    public GLEnumVarsEnumsValues GetGlobalEnumValue(GLEnumVarsEnums inputKey)
    {
        if (GlobalEnumVars.ContainsKey(inputKey))
            return GlobalEnumVars[inputKey];
        Debug.Log("ERROR! " + inputKey.ToString() + " does not exist!!");
        return GLEnumVarsEnumsValues.Default;
    }
    public void SetGlobalEnumVar(GLEnumVarsEnums inputKey, GLEnumVarsEnumsValues newVal)
    {
        GlobalEnumVars[inputKey] = newVal;
    }

    /// <summary>
    /// Saved and restored as plain text, so any string is kept as written.
    /// </summary>
    public string ufoState = "Default";

    /// <summary>
    /// Start-up defaults that Awake applies; RESET overwrites them with the current settings before
    /// rerunning Awake.
    /// </summary>
    private float mainVol = 1f;
    private float soundEffect = .5f;
    private float musicVol = 1f;
    private float walkSpeed = 70f;
    public int failedAsteroid = 0;

    private void Awake()
    {
        if (!loadedGlVH)
        {
            // Keeps this object alive across scene loads, which is what lets the static guard and
            // Instance stay valid.
            DontDestroyOnLoad(gameObject);
            loadedGlVH = true;
            Application.runInBackground = false;

            // Only the first holder becomes Instance; after RESET it stays this same object.
            if (instance == null) {
                instance = this;
            }

            //find the platform
            SetCurrentPlatform();

            // Every enum member, Default included, gets an entry, so a later Add for the same key
            // would throw; RESET clears the dictionaries before calling Awake for that reason.
            foreach (GLBoolVarsEnums bvn in System.Enum.GetValues(typeof(GLBoolVarsEnums)))
                GlobalBoolVars.Add(bvn, false);

            foreach (GLIntVarsEnums ivn in System.Enum.GetValues(typeof(GLIntVarsEnums)))
                GlobalIntVars.Add(ivn, 0);

            foreach (GLEnumVarsEnums evn in System.Enum.GetValues(typeof(GLEnumVarsEnums)))
                GlobalEnumVars.Add(evn, GLEnumVarsEnumsValues.Default);

            foreach (GLFloatVarsEnums fvn in System.Enum.GetValues(typeof(GLFloatVarsEnums)))
                GlobalFloatVars.Add(fvn, 0f);

            //set some default values
            SetGlobalFloatVar(GLFloatVarsEnums.MainVolume, mainVol);
            // Only MainVolume and PlayerWalkSpeed are written into the float dictionary here; the
            // effects and music volumes go straight to their systems.
            AudioListener.volume = mainVol;
            SoundEffects.SetSoundEffectsVolume(soundEffect);
            BackgroundMusic.SetBackgroundMusicVolume(musicVol);
            SetGlobalFloatVar(GLFloatVarsEnums.PlayerWalkSpeed, walkSpeed);

        }
        else
        {
            // A duplicate from a newly loaded scene removes itself, leaving the first holder's
            // data untouched.
            Destroy(gameObject);
        }
    }

    private static GlobalVariablesHolder instance = null;

    public static GlobalVariablesHolder Instance
    {
        get
        {
            return instance;
        }
    }

    void OnApplicationQuit()
    {
        instance = null;
    }

	void Start () {
        if (devMode)
        {
            TurnOffNextSceneButton(true);
        }
        else
            TurnOffNextSceneButton(false);
	}

    //used for quick dialogue changes for certain states
    public void SetBriberioState(BriberioState newState)
    {
        CurrentLateroursState = newState;

        // Inside the Briberio scene the change is applied by resetting the scene state, which
        // fades in place; from any other scene the level is loaded instead.
        if (Application.loadedLevelName == "Briberio")
        {
            //fades to the new location
            SceneStatesController.Instance.SetState("Default");
        }
        else
            AO.LoadNewLevel("Briberio");
    }

    public void SetSETRuralState(SETRuralState newState)
    {
        CurrentSETRuralState = newState;

        // Unlike SetBriberioState, this does not check the loaded scene and always resets the
        // current scene's state to "Default".
        SceneStatesController.Instance.SetState("Default"); //fades to the new location
    }

    public void SaveGlobalVars()
    {
        // Tags join the save file, "?tag=", this GameObject's name and a suffix, so renaming the
        // object stops older saves from loading.
        ES2.Save<int>((int)CurrentLateroursState, SaveSystemV1.Instance.saveFile + "?tag=" + name + "CurrentBriberioState");

        ES2.Save<string>(ufoState, SaveSystemV1.Instance.saveFile + "?tag=" + name + "ufoState");

        ES2.Save<int>(failedAsteroid, SaveSystemV1.Instance.saveFile + "?tag=" + name + "failedAsteroid");

        // Enums are stored as their int values, so reordering enum members changes what an
        // existing save means.
        ES2.Save<int>((int)CurrentBasteFarmState, SaveSystemV1.Instance.saveFile + "?tag=" + name + "CurrentBasteState");

        ES2.Save<int>((int)CurrentSETRuralState, SaveSystemV1.Instance.saveFile + "?tag=" + name + "CurrentSETRuralState");

        // Enum keys are converted to ints before saving; RestoreGlobalVars casts them back the
        // same way.
        Dictionary<int, bool> saveBoolVars = new Dictionary<int, bool>();

        foreach (KeyValuePair<GLBoolVarsEnums, bool> pair in GlobalBoolVars)
        {
            saveBoolVars.Add((int)pair.Key, pair.Value);
        }

        ES2.Save<int, bool>(saveBoolVars, SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveBoolVars");

        Dictionary<int, int> saveIntVars = new Dictionary<int, int>();

        foreach (KeyValuePair<GLIntVarsEnums, int> pair in GlobalIntVars)
        {
            saveIntVars.Add((int)pair.Key, pair.Value);
        }

        ES2.Save<int, int>(saveIntVars, SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveIntVars");

        Dictionary<int, float> saveFloatVars = new Dictionary<int, float>();

        foreach (KeyValuePair<GLFloatVarsEnums, float> pair in GlobalFloatVars)
        {
            saveFloatVars.Add((int)pair.Key, pair.Value);
        }

        ES2.Save<int, float>(saveFloatVars, SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveFloatVars");

        Dictionary<int, int> saveEnumVars = new Dictionary<int, int>();

        foreach (KeyValuePair<GLEnumVarsEnums, GLEnumVarsEnumsValues> pair in GlobalEnumVars)
        {
            saveEnumVars.Add((int)pair.Key, (int)pair.Value);
        }

        ES2.Save<int, int>(saveEnumVars, SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveEnumVars");
    }


    public void RestoreGlobalVars()
    {
        // These four values are loaded without an Exists check, so each tag must be present in the
        // save.
        CurrentLateroursState = (BriberioState)ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "CurrentBriberioState");

        ufoState = ES2.Load<string>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "ufoState");

        failedAsteroid = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "failedAsteroid");
            
        CurrentBasteFarmState = (BasteFarmState)ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "CurrentBasteState");

        // Older saves without this tag leave the current SET rural state unchanged.
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + name + "CurrentSETRuralState"))
        {
            CurrentSETRuralState = (SETRuralState)ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "CurrentSETRuralState");
        }

        // Clearing before refilling means any key missing from the save stays missing, and its
        // getter then logs an error and returns the default.
        GlobalBoolVars.Clear();

        //restore the Key value pairs ( dict<int, bool> where int is the key )
        Dictionary<int, bool> loadedBoolVars = ES2.LoadDictionary<int, bool>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveBoolVars");

        foreach (KeyValuePair<int, bool> pair in loadedBoolVars)
        {
            GlobalBoolVars.Add((GLBoolVarsEnums)pair.Key, pair.Value);
        }

        GlobalIntVars.Clear();

        Dictionary<int, int> loadedIntVars = ES2.LoadDictionary<int, int>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveIntVars");

        foreach (KeyValuePair<int, int> pair in loadedIntVars)
        {
            GlobalIntVars.Add((GLIntVarsEnums)pair.Key, pair.Value);
        }
            
        GlobalEnumVars.Clear();

        Dictionary<int, int> loadedEnumVars = ES2.LoadDictionary<int, int>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveEnumVars");

        foreach (KeyValuePair<int, int> pair in loadedEnumVars)
        {
            GlobalEnumVars.Add((GLEnumVarsEnums)pair.Key, (GLEnumVarsEnumsValues)pair.Value);
        }

        // Floats are replaced only when the tag exists; otherwise the current volumes and walk
        // speed are kept.
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveFloatVars"))
        {
            GlobalFloatVars.Clear();

            Dictionary<int, float> loadedFloatVars = ES2.LoadDictionary<int, float>(SaveSystemV1.Instance.saveFile + "?tag=" + name + "saveFloatVars");

            foreach (KeyValuePair<int, float> pair in loadedFloatVars)
            {
                GlobalFloatVars.Add((GLFloatVarsEnums)pair.Key, pair.Value);
            }
        }
    }

    //for an in game restart
    public void RESET()
    {
        // Clearing the static guard lets the Awake call below run its full initialisation rather
        // than destroying this object.
        loadedGlVH = false;
        // Reading the current float settings before the dictionaries are cleared lets Awake
        // re-apply them in place of the field defaults.
        mainVol = GetGlobalFloatVar(GLFloatVarsEnums.MainVolume);
        soundEffect = GetGlobalFloatVar(GLFloatVarsEnums.EffectsVolume);
        musicVol = GetGlobalFloatVar(GLFloatVarsEnums.MusicVolume);
        walkSpeed = GetGlobalFloatVar(GLFloatVarsEnums.PlayerWalkSpeed);

        GlobalBoolVars.Clear();
        GlobalIntVars.Clear();
        GlobalEnumVars.Clear();
        GlobalFloatVars.Clear();
        // Awake re-seeds every dictionary with defaults, re-detects the platform and reapplies the
        // volumes and walk speed.
        Awake();

        CurrentLateroursState = BriberioState.Default;
        ufoState = "Default";
        failedAsteroid = 0;

        CurrentBasteFarmState = BasteFarmState.Default;
        CurrentSETRuralState = SETRuralState.Default;
        // Also zeroes the save system's timer, so the restart begins with a fresh play time.
        SaveSystemV1.Instance.timer = 0;

        // Every character inventory is replaced with an empty list.
        foreach (Inventory.CharacterInventory inventory in Inventory.GetInventoriesList)
        {
            inventory.SetNewInventory(new List<string> {});
        }
    }
}
