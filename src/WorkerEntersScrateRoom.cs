/*
 * Brings the office worker into the Scrate room. SequencePreload faces the worker down and fades
 * the sprite out. AfterExit blocks saving, marks the puzzle active, schedules delay two seconds
 * later and switches triggers and object states. delay fades the worker in and warps them into the
 * room. Unless SuccessPushOverCooler is running, it then starts the patrol, enables the discovery
 * check and plays a blip.
 */
using UnityEngine;
using System.Collections;

public class WorkerEntersScrateRoom : DefaultEventSequence
{
	public override void SequencePreload ()
	{
		AO.Instance.Face("SetOfficeWorkerScrateRoom",AO.FacingDir.Bottom);
		AO.Instance.FadeOutSprite("SetOfficeWorkerScrateRoom",0);
	}
	
	IEnumerator finish(){
		yield return null;
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit (){
		SaveSystemV1.Instance.SetAllowSaving (false);
		ObjectstatesSETCityTwo.Instance.scrateOfficeWorkerPuzzle = true;
		// Invoke finds delay by its name string after two seconds, so renaming that method breaks
		// this call without a compile error.
		Invoke("delay",2);

		//Cannot skip camera move
		AO.TurnOnTriggerCollider("VentNoExitScrate");
		AO.TurnOffTriggerCollider("SpiderRoom/Vent");
		AO.SetObjectState("WaterCoolerBottom",2);
		AO.SetObjectState("DeskSpiderRoom",2);
		AO.TurnOffTriggerCollider ("Bik, CabinetScrateRoom");
	}

	void delay(){
		//Fade In And Warpmove AI
		AO.Instance.FadeInSprite("SetOfficeWorkerScrateRoom",1,0.25f);
		AO.WarpMoveGlobalAICharacter("SetOfficeWorkerScrateRoom",new Vector2(14175,-122));

		//Skip if player cutscene running - Player continuing to play
		if(SequenceController.Instance.sequenceRunning && SequenceController.Instance.currentSequence == "SuccessPushOverCooler"){return;}

		GameObject guard = GameObject.Find("SetOfficeWorkerScrateRoom");
		guard.GetComponent<AdventureAIPatrolAdvanced>().StartPatrolling(true);
		// The discovery check is enabled only after patrolling starts, so it is never on while the
		// worker is hidden or still being placed.
		GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().enabled=true;
		SoundEffects.PlayAudioClip("Sounds/shortblip");
	}
}
