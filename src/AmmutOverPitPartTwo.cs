/*
 * Replays the pit fall with the ant lion repositioned, its animation stopped and saving off. The
 * camera pans to the chompers while they shake, then returns. On exit a nine-second timer starts:
 * if it runs out while none of the three chomper-death sequences is playing, the current sequence
 * is stopped and TripAndEatenByChompers starts. StopTimer cancels the timer before then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmmutOverPitPartTwo : DefaultEventSequence {

	IEnumerator ammutfalls()
	{
		AO.TurnOffTriggerCollider("ForceWalkPlankTrigger, WalkOffPlank");
		SaveSystemV1.Instance.SetAllowSaving(false);
		AO.WarpMoveGlobal("AntLion", new Vector3(-5421,11,-98));
		GameObject.Find ("AntLionInner").GetComponent<AntLionAnimation>().Stop();
		AO.TurnOnSprite("shadowinpit");
		AO.PlayAudioClip("Sounds/quickfall");
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-5100,2,-130),AO.player,.5f));
		AO.TurnOffSprite("shadowinpit");
		AO.PlayAudioClip("Sounds/shortblip");
		AO.Instance.Face("Ammut",AO.FacingDir.Left);
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.HounsMonsterAreaBottomLevel);
		ObjectstatesBriberio.Instance.houn4GunOut = false;
		yield return new WaitForSeconds(.25f);
		yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(-5420, -137), 2f));
		AO.PlayAudioClip("Sounds/Briberio/Chompers1");
		iTween.ShakePosition(GameObject.Find("AntLion"), new Vector3(1,0,1), 1f);
		yield return new WaitForSeconds (1.1f);
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(2f));
	}
	IEnumerator fadein(){
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
	}
	

	public override IEnumerator SequenceEnd()
	{
		
		yield return null;
	}
	public override void AfterExit()
	{
		// Started by name because StopTimer can only cancel it through StopCoroutine with the same
		// string.
		StartCoroutine("exit");
	}

	public void StopTimer(){
		StopCoroutine("exit");

	}


	IEnumerator exit(){
		SaveSystemV1.Instance.SetAllowSaving(false);
		yield return new WaitForSeconds (9f);

		bool trip = true;
		// For example, if MopOnChompers is already playing when the nine seconds end, nothing is
		// started.
		switch(SequenceController.Instance.currentSequence)
		{
		case "TripAndEatenByChompers":
			trip = false;
			break;
			
		case "EatenByChompersStanding":
			trip = false;
			break;
		case "MopOnChompers":
			trip =false;
			break;
		}

		if(trip)
		{
			SequenceController.Instance.StopSequence();
			yield return null;
			SequenceController.Instance.StartSequence ("TripAndEatenByChompers");
		}
	}
}
