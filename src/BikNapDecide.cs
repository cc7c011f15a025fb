/*
 * AfterExit shows the wait icon and then starts BikNapNeg during MeetingMercs, or BikNap in any
 * other state.
 */
using UnityEngine;
using System.Collections;

public class BikNapDecide : DefaultEventSequence 
{
	IEnumerator Decide()
	{
		yield return null;
	}
  
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
    public override void AfterExit ()
    {
        AO.MouseWaitIcon(true);
        switch(GlobalVariablesHolder.Instance.CurrentLateroursState)
        {
        case GlobalVariablesHolder.BriberioState.MeetingMercs:
            SequenceController.Instance.StartSequence("BikNapNeg");
            break;
        default:
            SequenceController.Instance.StartSequence("BikNap");
            break;
        }
    }
}
