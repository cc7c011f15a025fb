/*
 * Makes a clickable trigger that moves the player and their followers into another camera area,
 * with an optional walk, fade, camera setup and sequence run. Start matches this GameObject's name
 * against the parent's CamFollowLimits areas to pick the area name, camera limits, fixed camera
 * position and zoom. A click runs MoveToArea, which fades out and then waits for
 * MoveToAreaSecondPart to set up the camera, warp the characters and fade back in, before it marks
 * the area active. Static setters let other code point a trigger at a sequence. When save is set,
 * the enabled flag and sequence settings go through the save file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExtensionMethods;
using System.Security;
using System;

public class TriggerMoveToNewArea : MonoBehaviour
{
    public bool triggerEnabled = true;
    public string DisplayText;
    public bool onlyRunSequence;
    public bool save = true;

    public bool cameraFollowEnabled = true;
    public bool fadeInOut = true;
    public float fadeTime = 2;

    public bool limitCameraMovement = true;

    /// <summary>
    /// Entry 0 is the player's spot, and following characters take the remaining entries in turn.
    /// </summary>
    public List<MoveToPos> positionsToMoveToo;

    private CameraZoom.CameraZoomLevels ZoomLvl;

    public string EnvironmentalSequenceSetup;

    public string sequenceToRun;
    public enum SequencePosition { Start, End };
    public SequencePosition whenToRunSequence;

    public bool newCamConstraints;
    /// <summary>
    /// This field and the other private area settings are filled by Start from the matching limit
    /// area. They keep their defaults if no area name matches.
    /// </summary>
    private Vector2 poisitionCameraMovesToIfNoFollow;
    private CameraFollowLimit newCameraConstraints;

    private CamFollowLimits limitController;

    private string areaName;

    public Vector2 PlayerWalkToPoint;

    void OnEnable()
    {
        // The collider is made a trigger, so it takes no part in physical collisions.
        collider.isTrigger = true;
        if (save)
        {
            SaveSystemV1.SaveEarly += Save;
            SaveSystemV1.LoadEarly += Restore;
        }

        limitController = transform.parent.GetComponent<CamFollowLimits>();
    }
    void OnDisable()
    {
        if (save)
        {
            SaveSystemV1.SaveEarly -= Save;
            SaveSystemV1.LoadEarly -= Restore;
        }
    }

    void Start()
    {
        foreach (CameraFollowLimitArea area in transform.parent.GetComponent<CamFollowLimits>().LimitAreas)
        {
            // This is a prefix match: a trigger named MoveToX1 matches both an area X and an area
            // X1, and the last match in the list wins.
            if (name.StartsWith("MoveTo" + area.AreaName))
            {
                areaName = area.AreaName;
                newCameraConstraints = area.limitCoords;
                poisitionCameraMovesToIfNoFollow = area.nonFollowCameraPosition;
                ZoomLvl = area.CameraZoomLevel;
            }
        }
    }

    void OnInputEnter()
    {
        // While GameManager.iMode is set, no hover text is shown.
        if (GameManager.Instance.iMode)
        {
            return;
        }
        if (triggerEnabled && !AO.waiting)
        {
            InteractorController.Instance.StartCoroutine(InteractorController.Instance.Hover(DisplayText, true));
        }
    }
    void OnInputExit()
    {
        if (triggerEnabled)
        {
            InteractorController.Instance.StartCoroutine(InteractorController.Instance.StopHover());
        }
    }
    void OnInputDown()
    {
        if (!triggerEnabled)
        {
            return;
        }
        StartCoroutine(MoveToArea(true));

    }

    public IEnumerator MoveToArea(bool walk)
    {
        if (GameManager.Instance.iMode)
        {
            yield break;
        }
        // A sequence-only trigger clears the hover and hands control to the sequence, skipping the
        // fade, warp and area change.
        if (onlyRunSequence)
        {
            InteractorController.Instance.StartCoroutine(InteractorController.Instance.StopHover());
            SequenceController.Instance.StartSequence(sequenceToRun);
            yield break;
        }

        // When the trigger is disabled or AO.waiting is set, only the walk and fade are skipped;
        // the move below still runs.
        if (triggerEnabled && !AO.waiting)
        {
            OnInputExit();

            AO.MouseWaitIcon(true);
            // Vector2.zero means there is no walk target. The walk runs in parallel, and the fade
            // does not wait for it.
            if (PlayerWalkToPoint != Vector2.zero && walk)
            {
                StartCoroutine(AO.Instance.AIWalkToPoint(PlayerWalkToPoint));
            }

            if (fadeInOut)
            {
                AO.Instance.FadeOut(fadeTime);
                // Waits one second longer than the fade before the second part runs.
                yield return new WaitForSeconds(fadeTime + 1);
            }
        }
        yield return StartCoroutine(MoveToAreaSecondPart());
        // The area is marked active only after the second part finishes. The wait icon stays on if
        // a sequence has taken over.
        limitController.SetActiveArea(areaName);

        if (!SequenceController.Instance.sequenceRunning)
        {
            AO.MouseWaitIcon(false);
        }
    }

    public IEnumerator MoveToAreaSecondPart()
    {
        // A Start sequence replaces the whole move, leaving the camera, warp and fade-in to that
        // sequence.
        if (whenToRunSequence == SequencePosition.Start && sequenceToRun != string.Empty)
        {
            SequenceController.Instance.StartSequence(sequenceToRun);
            yield break;
        }

        // The environmental setup runs as a side sequence and is polled every frame until it
        // leaves the running list. The wait icon is turned back on afterwards if it was on before.
        if (EnvironmentalSequenceSetup != string.Empty && EnvironmentalSequenceSetup != "none")
        {
            bool mouseWaitActive = AO.waiting;

            SecondarSequenceRunner.Instance.RunSideSequence(EnvironmentalSequenceSetup, false);
            while (SecondarSequenceRunner.Instance.GetRunningSideSeqs.Contains(EnvironmentalSequenceSetup))
            {
                yield return null;
            }
            if(mouseWaitActive)
            {                
                AO.MouseWaitIcon(true);
            }
        }

        if (!cameraFollowEnabled)
        {
            AO.Instance.DisableCameraFollow();
            // Without follow, the camera moves in time 0 to the area's fixed position and keeps
            // its current height; the stored Vector2's y is used as Z.
            yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector3(poisitionCameraMovesToIfNoFollow.x, Camera.main.transform.position.y, poisitionCameraMovesToIfNoFollow.y), 0));
        }
        else
        {
            AO.Instance.EnableCameraFollow();
            if (limitCameraMovement)
            {
                AO.Instance.EnableCameraLimit();
            }
            else
            {
                AO.Instance.DisableCameraLimit();
            }
        }

        if (newCamConstraints)
        {
            // The clipping planes are matched to the new limits, or switched off when no new
            // constraints are set.
            AO.Instance.SetNewCameraFollowConstraints(newCameraConstraints.RightMax, newCameraConstraints.LeftMax, newCameraConstraints.TopMax, newCameraConstraints.BottomMax, true);
            ClippingPlanesController.Instance.MatchCamFollowLimits();
        }
        else
        {
            ClippingPlanesController.Instance.DisableClippings();
        }

        int 
            listPos = 0;
        // positionsToMoveToo needs at least one entry. The player takes entry 0, and Face runs one
        // frame after the warp.
        AO.WarpMoveGlobalPlayerCharacter(positionsToMoveToo[0].positionToMoveTo);
        yield return null;
        AO.Instance.Face(AO.player.name, positionsToMoveToo[0].faceDir);

        // Followers start at entry 1 when there is one and cycle back to 0 after the last. With
        // three entries and three followers, they get 1, 2 and then 0, sharing the player's spot.
        if (positionsToMoveToo.Count > 1)
        {
            listPos++;
        }

        foreach (AO.followObject fList in AO.Instance.getFollowingList)
        {
            if (fList.followingPlayer)
            {
                AO.WarpMoveGlobalAICharacter(fList.objectName, positionsToMoveToo[listPos].positionToMoveTo);
                AO.Instance.Face(fList.objectName, positionsToMoveToo[listPos].faceDir);
                if (listPos < positionsToMoveToo.Count - 1)
                {
                    listPos++;
                }
                else
                {
                    listPos = 0;
                }
            }
        }

        CameraZoom.Instance.SetCamera2DZoomeLevel(ZoomLvl);

        // An End sequence waits one frame, then runs as an inner sequence if a sequence is already
        // running, or as a new one otherwise.
        if (whenToRunSequence == SequencePosition.End && sequenceToRun != string.Empty)
        {
            yield return null;
            if (SequenceController.Instance.sequenceRunning)
            {
                StartCoroutine(SequenceController.Instance.StartInnerSequence(sequenceToRun));
            }
            else
            {
                SequenceController.Instance.StartSequence(sequenceToRun);
            }
        }


        if (fadeInOut)
        {
            AO.Instance.FadeIn(fadeTime);

            // This coroutine, and so MoveToArea, ends one second after the fade-in time.
            yield return new WaitForSeconds(fadeTime + 1);
        }
    }

    [System.Serializable]
    public class MoveToPos
    {
        public Vector2 positionToMoveTo;
        public AO.FacingDir faceDir;
    }

    public static void SetMoveToTrigger(string triggerName, string sequence, SequencePosition posOfSequenceRun)
    {
        // This overload sets onlyRunSequence to false, so the trigger keeps its normal move and
        // only changes which sequence runs and when.
        SetMoveToTrigger(false, triggerName, sequence, posOfSequenceRun);
    }
    public static void SetMoveToTrigger(bool onlyRunSequence, string triggerName, string sequence, SequencePosition posOfSequenceRun)
    {
        // GameObject.Find sees only active objects, so the named trigger has to be active.
        TriggerMoveToNewArea trig = GameObject.Find(triggerName).GetComponent<TriggerMoveToNewArea>();
        trig.sequenceToRun = sequence;
        trig.whenToRunSequence = posOfSequenceRun;
        trig.onlyRunSequence = onlyRunSequence;
    }
    /// <summary>
    /// Points every named trigger at one sequence and makes it sequence-only, leaving
    /// whenToRunSequence unchanged.
    /// </summary>
    public static void SetMoveToTriggersToOnlySequence(string sequenceToRun, string[] triggerNames)
    {
        foreach (string triggerName in triggerNames)
        {
            TriggerMoveToNewArea trig = GameObject.Find(triggerName).GetComponent<TriggerMoveToNewArea>();
            trig.sequenceToRun = sequenceToRun;
            trig.onlyRunSequence = true;
        }
    }

    #region Save Restore states handling
    /// <summary>
    /// Keys are the save file path with a tag made of the GameObject name plus the field name, so
    /// two triggers with the same name share their entries.
    /// </summary>
    void Save()
    {
        //triggerEnabled
        ES2.Save(triggerEnabled, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggerEnabled");

        //onlyRunSequence
        ES2.Save(onlyRunSequence, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "onlyRunSequence");

        //sequenceToRun
        ES2.Save(sequenceToRun, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "sequenceToRun");

        //whenToRunSequence
        ES2.Save((int)whenToRunSequence, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "whenToRunSequence");
    }
    /// <summary>
    /// Each value is loaded only when its key exists, so a save without a key leaves that field as
    /// it is.
    /// </summary>
    void Restore()
    {
        //triggerEnabled
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggerEnabled"))
        {
            triggerEnabled = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggerEnabled");
        }
        //onlyRunSequence
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "onlyRunSequence"))
        {
            onlyRunSequence = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "onlyRunSequence");
        }

        //sequenceToRun
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "sequenceToRun"))
        {
            sequenceToRun = ES2.Load<string>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "sequenceToRun");
        }

        //whenToRunSequence
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "whenToRunSequence"))
        {
            // The enum is stored as its int value, so reordering SequencePosition would change
            // what loads.
            whenToRunSequence = (SequencePosition)ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "whenToRunSequence");
        }
    }
    #endregion
}
