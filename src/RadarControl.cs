/*
 * Tracks radar contacts as a list of RadarTarget entries, one of them primary and any number
 * locked. NewTarget appends entries; the cycle methods step the primary forward or back in list
 * order with wrap-around. NewPrimaryTarget moves the primary highlight, drops the old primary's
 * lock and raises ChangedTarget. RemoveTarget destroys an entry's radar point and deletes it from
 * both lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class RadarControl : MonoBehaviour
{
    public delegate void RadarEvent();
    private static RadarControl instance = null;           //referenced by the following property:
    public Camera playerCamera;
    public Camera radarCamera;
    /// <summary>
    /// Null until a target is selected, and again after the selected entry is removed.
    /// </summary>
    private RadarTarget primaryTarget;

    public event RadarEvent ChangedTarget;

    private List<RadarTarget> targets = new List<RadarTarget>();
    /// <summary>
    /// Subset of targets; the Contains check in NewLockedTarget keeps each entry in it once.
    /// </summary>
    private List<RadarTarget> lockedTargets = new List<RadarTarget>();

    private AudioClip radarSelectSound;
    public enum TargetType
    {
        enemy,
        friendly,
        nuetral
    }

    public static RadarControl Instance                //this improves object coupling!
    {
        get
        {
            return instance;
        }
    }

    void OnEnable()
    {
        instance = this;
    }

    void OnDisable()
    {
        instance = null;
    }

    public RadarTarget currentLockedTarget
    {
        get
        {
            return primaryTarget;
        }
    }

    void Start()
    {
        radarSelectSound = Resources.Load("Sounds/RadarSelect") as AudioClip;
    }




    public void NewTarget(Transform newTarg, TargetType targType, string targName)
    {
        // radarCamera is replaced from AO.pCam on every call, so the inspector value only lasts
        // until the first target is added.
        radarCamera = AO.pCam;
        RadarTarget newTarget = new RadarTarget(targType, newTarg, gameObject, playerCamera, radarCamera, targName);


        // Nothing prevents two entries for the same transform; the lookups by transform below act
        // on the first match.
        targets.Add(newTarget);

    }

    public void RemoveTarget(Transform removeTarg)
    {
        // The primary target is moved on before removal. If it is the only entry, it is cleared
        // when the entry is deleted.
        if (primaryTarget != null && primaryTarget.targetTrans == removeTarg)
        {
            CyclePrimaryTarget();
        }
        foreach (RadarTarget targ in targets)
        {
            if (targ.targetTrans == removeTarg)
            {
                if (primaryTarget == targ)
                {
                    primaryTarget = null;
                }
                Destroy(targ.radarPoint.gameObject);
                // Changing the list inside the foreach works only because the loop breaks right
                // after.
                targets.Remove(targ);
                lockedTargets.Remove(targ);
                break;
            }
        }

    }
    public void HideRadarPoints(bool hide)
    {
        if (hide)
            foreach (Transform trans in transform)
            {
                trans.GetComponent<exSprite>().enabled = false;
            }
        else
        {
            foreach (Transform trans in transform)
            {
                trans.GetComponent<exSprite>().enabled = true;
            }

        }
    }

    public void CyclePrimaryTarget()
    {

        // If no primary is set or found, index stays 0 and the increment selects entry 1, or wraps
        // to 0 when there is one entry; with three entries and the primary at 2, 3 wraps to 0.
        int index = 0;
        for (int i = 0; i < targets.Count; i++)
        {
            if (primaryTarget != null && targets[i].targetTrans == primaryTarget.targetTrans)
            {
                index = i;
                break;
            }
        }

        index++;
        if (index == targets.Count)
        {
            index = 0;
        }


        // Needs at least one target in the list.
        NewPrimaryTarget(targets[index]);

        // The sound plays even when the selection is unchanged, as with a single entry.
        PlayRadarSelectSound();
    }


    public void ReverseCyclePrimaryTarget()
    {

        // With no primary, index 0 steps to -1 and wraps to the last entry; a primary at 0 wraps
        // the same way.
        int index = 0;
        for (int i = 0; i < targets.Count; i++)
        {
            if (primaryTarget != null && targets[i].targetTrans == primaryTarget.targetTrans)
            {
                index = i;
                break;
            }
        }

        index--;
        if (index < 0)
        {
            index = targets.Count - 1;
        }


        NewPrimaryTarget(targets[index]);

        PlayRadarSelectSound();
    }

    public void PlayRadarSelectSound()
    {
        audio.clip = radarSelectSound;
        audio.Play();
    }

    void NewPrimaryTarget(RadarTarget targ)
    {        
        // Reselecting the current primary keeps its lock and raises no event.
        if (primaryTarget == targ)
        {            
            return;
        }

        if (primaryTarget != null)
        {
            // The outgoing primary loses its lock, on the radar point and in lockedTargets, before
            // it is shown as non-primary.
            primaryTarget.radarPoint.DisengageLock();
            RemoveLockedTarget(primaryTarget.targetTrans);
            primaryTarget.radarPoint.SetAsNonPrimaryTarget();
        }
        primaryTarget = targ;

        primaryTarget.radarPoint.SetAsPrimaryTarget();

        if (ChangedTarget != null)
        {
            ChangedTarget();
        }
    }



    /// <summary>
    /// An unknown transform leaves the selection unchanged, and unlike cycling no sound plays.
    /// </summary>
    public void DirectlySetNewPrimaryTarget(Transform newTarget)
    {
        foreach (RadarTarget target in targets)
        {
            if (target.targetTrans == newTarget)
            {
                NewPrimaryTarget(target);
                break;
            }
        }
    }


    public void NewLockedTarget(Transform newTarget)
    {
        foreach (RadarTarget target in targets)
        {

            // The loop does not break, so every entry for the transform is locked, each with its
            // own sound.
            if (target.targetTrans == newTarget && !lockedTargets.Contains(target))
            {
                lockedTargets.Add(target);
                target.radarPoint.TargetLocked();
                AO.PlayAudioClip("Sounds/Briberio/BriberioMissleLock", 0.3f);
            }
        }
    }



    public void RemoveLockedTarget(Transform targ)
    {
        foreach (RadarTarget target in targets)
        {

            if (target.targetTrans == targ)
            {
                lockedTargets.Remove(target);
                break;
            }
        }


    }

    /// <summary>
    /// Reads lockedTargets only, so a primary target that is not locked gives false.
    /// </summary>
    public bool checkIfTransformLocked(Transform trans)
    {

        foreach (RadarTarget radTarg in lockedTargets)
        {
            if (radTarg.targetTrans == trans)
            {
                return true;
            }
        }
        return false;
    }




}
