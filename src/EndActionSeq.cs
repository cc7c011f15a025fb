/*
 * Ends the chase. One coroutine makes the vehicle invincible. SequenceEnd disables its controls
 * and pulls it toward x 2989 while the screen and music fade. On exit, the Briberio level loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndActionSeq : DefaultEventSequence
{
    
    private IEnumerator endit()
    {
        yield return null;
        GameObject.Find("AmmutsVehicleContainer").GetComponent<ChaseModeUserDestructionDetection>().SetInvincible();
    }
    
    public override IEnumerator SequenceEnd()
    {
        GameObject vehicle = GameObject.Find("AmmutsVehicleContainer");
        
        vehicle.GetComponent<ChaseUserController>().enabled = false;
        
        AO.Instance.FadeOut(3.0f);
        // Moves over 3 seconds at the vehicle's current z. The 5-second wait below outlasts both
        // this move and the 4-second music fade.
        StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(2989.0f, vehicle.transform.position.z), vehicle, 3.0f));
        AO.Instance.FadeOutBackgroundMusic(4.0f);
        yield return new WaitForSeconds(5.0f);
    }

    public override void AfterExit()
    {
        AO.MouseWaitIcon(true);
        StartCoroutine(loadNewLev());
    }
    
    /// <summary>
    /// The Briberio state is set before loading, so the new level starts in the pull-away state.
    /// </summary>
    private IEnumerator loadNewLev()
    {//end of demo
        // Leaves one second, with the wait icon already on, before the level change.
        yield return new WaitForSeconds(1.0f);
        GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.BriberioPullAwayFromStation;
        AO.LoadNewLevel("Briberio");
    }
}
