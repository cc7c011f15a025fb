/*
 * An event sequence that opens the airlock door, turns camera following back on and walks Tatenen
 * to a point by the door. At sequence end Tatenen walks to a far point, and after exit the game
 * autosaves under the UmarianInfiltration slot.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class AirlockOpened : DefaultEventSequence {
	
	IEnumerator MovePositionsandOpenDoor(){
		InteractionDialogue.activeFnName = "AirlockOpenend";
		AO.MouseWaitIcon(true);
		
		// The door coroutine is started but not awaited, so Tatenen's walk runs alongside the door
		// opening.
		StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().OpenDoor());
		GameObject.Find("Main Camera").GetComponent<CameraFollowGeneric>().enabled = true;
		yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(-58.8f, 2f, -32.8f), "Tatenen"));
	}
	
	public override IEnumerator SequenceEnd(){
		yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(-333.7f, 2f, -396.3f), "Tatenen"));
		yield return null;
	}
	
	public override void AfterExit(){
		SaveSystemV1.Instance.AutoSaveNoYield("UmarianInfiltration");
	}
}
