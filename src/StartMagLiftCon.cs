/*
 * Walks Bik to (2556, -112), faces him up and plays his interaction animation. It then points the
 * lift controls at the Mag Lifter, stops walking, moves the camera to LifterCamFollow, and enables
 * the crush triggers before opening the zoomed controls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartMagLiftCon : DefaultEventSequence
{

    private IEnumerator zoomout()
    {
        yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(2556.0f, -112.0f)));
        AO.Instance.Face("Bik", AO.FacingDir.Top);
        yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Bik"));

        directionalMasterControl magLiftController = GameObject.Find("LiftControls/Buttons").GetComponent<directionalMasterControl>();
        magLiftController.ChangeControlTarg(GameObject.Find("Mag Lifter"), 75.0f, 2752.0f, 2203.0f, -24.0f, -88.0f, 0.15f, "none", "none");
        
        AO.Instance.DisablePlayerCharacterWalking();
        yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("LifterCamFollow").transform, 2.0f));
        // One call with a comma-separated name list enables both crush-detection triggers.
        AO.TurnOnTriggerCollider("MetalBoxCrushDetect,MaintanenceBotCrushDetect");
        AO.StartZoomedObject("LiftControls", true);
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    
}
