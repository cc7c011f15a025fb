/*
 * Handles being caught in the scrate room. Preload cancels interaction, halts the worker, turns it
 * toward Bik and shows the wait cursor. reset then, under a fade, puts the robots, player, worker
 * and water cooler back to set positions and states, and clears the worker's discovered flag.
 * AfterExit starts WorkerEntersScrateRoom.
 */
using UnityEngine;
using System.Collections;

public class DiscoveredScrateRoom : DefaultEventSequence {
	public override void SequencePreload (){
		CancelInteraction.ForceOff();
		GameObject sec3 = GameObject.Find("SetOfficeWorkerScrateRoom");
		sec3.GetComponent<AdventureAIPatrolAdvanced>().StopMoving();
		AO.Instance.StopAIMoving("SetOfficeWorkerScrateRoom");
		AO.Instance.Face("SetOfficeWorkerScrateRoom","Bik");
		AO.MouseWaitIcon(true);
	}

	IEnumerator reset(){
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2);
		AO.TurnOnSprite("Robot2/EyesOff");
		AO.WarpMoveGlobalAICharacter("Robot2",new Vector3(8745,0.7f,-34));
		AO.Instance.Face("Robot2",AO.FacingDir.Bottom);
		AO.Instance.FadeInSprite("Bik",1f,0.1f);
		AO.TurnOnSprite("Bik");
		GameObject.Find("UnHideDeskButton").GetComponent<TextButtonBase>().Hide();
		AO.TurnOffSprite("Robot");
		AO.WarpMoveGlobalAICharacter("Robot",new Vector2(8797,-56));
		yield return null;
		AO.Instance.Face("Robot",AO.FacingDir.Bottom);
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(14299,-48));
		// The target is given as offsets: 14500-379 = 14121 and 202-425 = -223.
		AO.WarpMoveGlobalAICharacter("SetOfficeWorkerScrateRoom",new Vector2(14500-379,202-425));
		AO.SetObjectState("WaterCoolerBottom",1);
		AO.TurnOffSprite("WaterSpillOffice");
		GameObject.Find("WaterSpillOffice").GetComponent<SpriteTranslator>().scale = Vector2.zero;
		AO.WarpMoveGlobal("WaterCoolerTop",new Vector3(14500-330,0.2f,202-222));
		AO.TurnOffTriggerCollider("Robot");
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2);
		// The flag is cleared only after the 2-second fade-in has finished.
		GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().discovered = false;
	}

	public override IEnumerator SequenceEnd (){
		yield return null;
	}

	public override void AfterExit (){
		SequenceController.Instance.StartSequence("WorkerEntersScrateRoom");
	}
}
