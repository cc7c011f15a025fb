/*
 * Chooses a "BikLookBik_" follow-up sequence from the player's x position, the tray timer and the
 * garbage-area intro flag, and starts it on exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BikLookBikSqueegmart : DefaultEventSequence
{
    private IEnumerator decide()
    {
        yield return null;
    }
    
    public override void AfterExit()
    {
        string decision = string.Empty;
        Vector3 playerPos = AO.player.transform.position;
        
        // x in 1677..1687 or outside both ranges leaves decision empty, so the name started is
        // just "BikLookBik_".
        if(playerPos.x > 1207.0f && playerPos.x < 1677.0f)
        {
            decision = "Hallway";
        }
        
        else if(playerPos.x > 1687.0f && playerPos.x < 2861.0f)
        {
            
            // The checks run in order, and the first match wins. For example, x 2000 with the
            // timer stopped at 80 and the intro already run gives
            // "BikLookBik_BikLiftRmsAFTERSeeTalandra".
            if(ObjectstatesBasteOrbitingStation.Instance.TimerStarted)
            {
                decision = "DuringTrayPuzz";
            }
            
            else if(ObjectstatesBasteOrbitingStation.Instance.getTimer < 70.0f)
            {
                decision = "AfterTrayPuzz";
            }
            
            else if(!ObjectstatesBasteOrbitingStation.Instance.garbageAreaIntroHasRun)
            {
                decision = "BikLiftRmsBeforeSeeTalandra";
            }
            
            else 
            {
                decision = "BikLiftRmsAFTERSeeTalandra";
            }
        }
            
        SequenceController.Instance.StartSequence("BikLookBik_" + decision);
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
