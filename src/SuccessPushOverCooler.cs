using UnityEngine;
using System.Collections;

/// <summary>
/// Skips itself when the scrate room is already discovered, and on success hands control back to
/// the vents and saves once the follow-up sequence ends.
/// </summary>
public class SuccessPushOverCooler : DefaultEventSequence
{
	public override void SequencePreload ()
	{
		GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().enabled = false;
		GameObject.Find ("SetOfficeWorkerScrateRoom").GetComponent<AdventureAIPatrolAdvanced> ().StopMoving ();
		AO.Instance.StopAIMoving("SetOfficeWorkerScrateRoom");

		// Preload can abort the whole sequence, so nothing after it may assume the sequence
		// actually ran.
		if(GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().discovered){
			SequenceController.Instance.StopSequence();
		}
	}

	IEnumerator tryto(){
		yield return null;
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}

	public override void AfterExit ()
	{//Wait for AI to move to their point
		StartCoroutine(wait());
	}

	IEnumerator wait(){
		// Checked again because discovery can happen between preload and AfterExit.
		if(GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().discovered){yield break;} //Skip sequence if scrate is already discovered
		AO.MouseWaitIcon(true); //Need active moving player for camera to zoom in

		yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(14179,0,-131),"SetOfficeWorkerScrateRoom")); //Walk to the point - if Guard is attacking then they will continue at normal speed back to patrolling
		// A running sequence here means another one was started during the walk, so the rest is
		// dropped to avoid fighting over the scene.
		if (SequenceController.Instance.sequenceRunning){yield break;}//Stop running if player interrupts sequence

		//Stop guard from restarting his patrol - Done late to make sure that player has enough time to discover the ScrateRoom
		GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().enabled = false;


		// Cleared before the worker is warped away so nothing reading the puzzle flag sees it
		// active while the worker is gone.
		ObjectstatesSETCityTwo.Instance.scrateOfficeWorkerPuzzle = false;

		AO.Instance.FadeOutSprite("SetOfficeWorkerScrateRoom",1);

		//Reset
		yield return new WaitForSeconds(1);

		// Warped only after the one second fade so the jump is not visible.
		AO.WarpMoveGlobalAICharacter("SetOfficeWorkerScrateRoom",new Vector2(14154,-217));
		
		// Saving was turned off when the worker entered; it is allowed again only once the puzzle
		// is resolved.
		SaveSystemV1.Instance.SetAllowSaving(true);
		// Turn On Triggers Immediately - Seem to already be connected from previous room
		AO.TurnOnTriggerCollider("Bik");
		AO.TurnOnSprite("Bik");

		// Turn off spider room collider.
		ObjectstatesSETCityTwo.Instance.AddRoomCannotEnter("SpiderRoom");  //Should bring him out of vents to spider room

		//Setup Bik Sprite position
		AO.SetObjectState("VentExitToSpiderRoom", 3);

		// Bik must reach this point before the fade, or the fade would hide him mid-walk.
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(14089,-46))); // Move It

		// Fadeout and fadein trigger.
		AO.Instance.FadeOut(1.0f);
		yield return new WaitForSeconds(1);
		// The comma-separated string switches on both triggers in one call.
		AO.TurnOnTriggerCollider("Bik, CabinetScrateRoom");
		
		SequenceController.Instance.StartSequence("ReenterVents");
		
		//Wait for sequence to end before saving
		while (SequenceController.Instance.sequenceRunning) yield return null;
		// The save waits for "ReenterVents" to finish so it does not record the scene
		// mid-cutscene.
		StartCoroutine(SaveSystemV1.Instance.continueSave("SqueegmartHQ"));
	}
}
