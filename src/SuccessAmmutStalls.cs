/*
 * Before the sequence runs, stops the tray timer and clears AmmutTalkComs. The coroutine then
 * releases the lift, waits 2.3 seconds, restores walking and tags the full battery as a pickup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SuccessAmmutStalls : DefaultEventSequence
{
    public override void SequencePreload ()
    {
        ObjectstatesBasteOrbitingStation.Instance.TimerStarted = false;
        ObjectstatesBasteOrbitingStation.Instance.AmmutTalkComs = false;
    }
    
    private IEnumerator letdown()
    {
        yield return null;
        // Triggers the release by calling OnInputDown directly on the Release button's LiftButton.
        GameObject.Find("LiftControls/Buttons/Release").GetComponent<LiftButton>().OnInputDown();
        yield return new WaitForSeconds(2.3f);
        AO.Instance.EnablePlayerCharacterWalking();
        
        GameObject.Find("LifterBatteryFull").tag = "Pickup";
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
