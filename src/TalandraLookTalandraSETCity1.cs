/*
 * Event sequence that, on exit, starts a follow-up sequence chosen by the camera's currently
 * active area.
 */
using UnityEngine;

public class TalandraLookTalandraSETCity1 : DefaultEventSequence 
{
 
	System.Collections.IEnumerator decide()
	{
		
		yield return null;
		
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
	public override void AfterExit()
	{
		string currentArea = GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>()._activeArea;
		
		// For example, an active area of "Basement" starts the sequence
		// "TalandraLookTalandra_Basement".
		SequenceController.Instance.StartSequence("TalandraLookTalandra_" + currentArea);
	}
}
