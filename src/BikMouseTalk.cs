/*
 * Decide picks Bik's response from the Briberio state. After the mercs are defeated, Bik walks to
 * (27,132), Ammut faces up and the "defeatedmercswander" dialogue opens. During MeetingMercsPart2
 * the inner NoTimeToTalk sequence runs to completion. Every other state opens Bik's "start"
 * dialogue.
 */
using UnityEngine;
using System.Collections;

public class BikMouseTalk : DefaultEventSequence 
{
	IEnumerator Decide()
	{
		switch(GlobalVariablesHolder.Instance.CurrentLateroursState)
		{
		case GlobalVariablesHolder.BriberioState.DefeatedMercsWandering:
		{
			//walk to big pod
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(  27,  132)));	
			AO.Instance.Face("Ammut",AO.FacingDir.Top);
			AO.dialoguebox.startoverlay("Bik","defeatedmercswander");
		}
			break;
		case GlobalVariablesHolder.BriberioState.MeetingMercsPart2:
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("NoTimeToTalk"));
		}
			break;
		default:
			AO.dialoguebox.startoverlay("Bik","start");
			break;
		}
		yield return null;
	}
  
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}

}
