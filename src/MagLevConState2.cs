/*
 * Points the lift controls at the Mag Lifter, stops player walking, moves the camera to
 * LifterCamFollow over two seconds, opens the zoomed controls and enables the AmmutHoldUpTray
 * trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MagLevConState2 : DefaultEventSequence
{

    private IEnumerator startcon()
    {
        directionalMasterControl magLiftController = GameObject.Find("LiftControls/Buttons").GetComponent<directionalMasterControl>();
        // Same target settings as StartMagLiftCon except the fifth argument: -4 here against -24
        // there.
        magLiftController.ChangeControlTarg(GameObject.Find("Mag Lifter"), 75.0f, 2752.0f, 2203.0f, -4.0f, -88.0f, 0.15f, "none", "none");
        
        AO.Instance.DisablePlayerCharacterWalking();
        yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("LifterCamFollow").transform, 2.0f));
        AO.StartZoomedObject("LiftControls", true);
        AO.TurnOnTriggerCollider("AmmutHoldUpTray");
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
