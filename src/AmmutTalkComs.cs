using UnityEngine;
using System.Collections;

public class AmmutTalkComs : DefaultEventSequence
{
    /// <summary>
    /// Clears TimerStarted and sets AmmutTalkComs before saving, so the save records the talk as
    /// done with no timer running.
    /// </summary>
    private IEnumerator talk()
    {
        yield return new WaitForSeconds(0.5f);
        //must always press stop button here, in case the user decides to enter com while traveling to chair, etc.
        GameObject.Find("LiftControls/Buttons").GetComponent<directionalMasterControl>().stopButtonPush();
        yield return null;
        ObjectstatesBasteOrbitingStation.Instance.TimerStarted = false;
        ObjectstatesBasteOrbitingStation.Instance.AmmutTalkComs = true;
        yield return StartCoroutine(SaveSystemV1.Instance.continueSave("Come in command"));
    }
    
    /// <summary>
    /// Re-enables the CancelWaiting collider on exit; the object must be active in the scene for
    /// Find to return it.
    /// </summary>
    private void restoreCancelwait()
    {
       GameObject.Find("CancelWaiting").collider.enabled = true; 
    }
    
    public override void AfterExit()
    {
        restoreCancelwait();
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
