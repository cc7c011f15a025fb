/*
 * Resets the scene after the guard spots the player. StopHounPatrolling halts the guard and its
 * patrol target. resetscene warps Bik back, restarts the patrol, re-arms the detector triggers and
 * fades the view back in.
 */
using UnityEngine;
using System.Collections;

public class GuardSeesBik : DefaultEventSequence {

	IEnumerator StopHounPatrolling()
	{
		GameObject.Find("Houn3Target").GetComponent<AdventureAIPatrol>().StopMoving();
		AO.Instance.StopAIMoving("Houn3");
		GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Hide();
		yield return null;
	}

	IEnumerator resetscene()
	{
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-3293, -0));
		AO.Instance.Face("Bik",AO.FacingDir.Top);
		
		GameObject.Find("Houn3Target").GetComponent<AdventureAIPatrol>().StartPatrolling();
		
		//if player picked up the brownie before the guard saw them, have the brownie disappear again
		if(SequenceController.Instance.previousSequence == "PickUpRegBrownieDungeon"){
			Inventory.Instance.loseinv("Brownie", false);	
			AO.TurnOnSpriteAndCollider("Brownie");			
		}
		// Re-enables the detector triggers so the guard can catch the player again.
		AO.TurnOnTriggerCollider("Houn3Detector,PeekAtTorcherAreaDoor");
		GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Hide();
		AO.Instance.FadeIn(3f);
		yield return null;

	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}

}
