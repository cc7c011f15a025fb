/*
 * Chooses a "BikLookAmmut_" follow-up sequence from the player's x position and the station's
 * tray-timer state, and starts it on exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BikLookAmmutSqueegmart : DefaultEventSequence
{
    private IEnumerator decide()
    {
        yield return null;
    }
    
    public override void AfterExit()
    {
        string decision = string.Empty;
        Vector3 playerPos = AO.player.transform.position;
        
        // Only x strictly between 1687 and 2861 picks a suffix. Outside that range, or with the
        // timer stopped at 70 or more, decision stays empty and the name started is just
        // "BikLookAmmut_".
        if(playerPos.x > 1687.0f && playerPos.x < 2861.0f)
        {//just in case the player looks again while robot's fallen over or while the getting cup is running.
            
            if(ObjectstatesBasteOrbitingStation.Instance.TimerStarted)
            {
                decision = "DuringTrayPuzz";
            }
            
            else if(ObjectstatesBasteOrbitingStation.Instance.getTimer < 70.0f)
            {
                decision = "AfterTrayPuzz";
            }
        }
        
            
        SequenceController.Instance.StartSequence("BikLookAmmut_" + decision);
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
