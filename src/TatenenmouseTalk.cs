/*
 * Chooses what happens when the player talks to Tatenen, based on the story state. Three states
 * have a handler. Any other state does nothing and the coroutine just yields once. The default
 * state also reads the ship's alert stage to choose a conversation topic.
 */
using UnityEngine;
using System.Collections;

public class TatenenmouseTalk : DefaultEventSequence 
{	
	IEnumerator TalkToTatenen()
	{
		switch(GlobalVariablesHolder.Instance.CurrentLateroursState)
		{
			case GlobalVariablesHolder.BriberioState.TalkTatenenAfterFire:
				DefaultState();
				break;
			case GlobalVariablesHolder.BriberioState.DefeatedMercsWandering:
				// The player walks to a fixed point and faces up before the dialogue opens.
				yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(27,132)));
				AO.Instance.Face("Ammut", AO.FacingDir.Top);
				DefeatedMercsWandering();
				break;
			case GlobalVariablesHolder.BriberioState.MeetingMercsPart2:
				// This waits for the inner "NoTimeToTalk" sequence to finish before this coroutine
				// continues.
				yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("NoTimeToTalk"));
				break;
		}
		
		yield return null;
	}
	
	void DefaultState()
	{
		// Alert stages 1 to 5 each open their own topic on the active object. For example, stage
		// 2, set by TatenenFirstConvoExit, opens "checksensor". Any other value opens nothing.
		switch(ObjectstatesBriberio.Instance.redalert)
		{
			case 1:
				AO.dialoguebox.startoverlay(InteractionDialogue.activeObject.name, "start");
				break;
			case 2:
				AO.dialoguebox.startoverlay(InteractionDialogue.activeObject.name, "checksensor");
				break;
			case 3:
				AO.dialoguebox.startoverlay(InteractionDialogue.activeObject.name, "scannedasteroid");
				break;
			case 4:
				AO.dialoguebox.startoverlay(InteractionDialogue.activeObject.name, "setcourse");
				break;
			case 5:
				AO.dialoguebox.startoverlay(InteractionDialogue.activeObject.name, "afterdocking");
				break;
			default:
				break;
		}
	}
	
	void DefeatedMercsWandering()
	{
		AO.dialoguebox.startoverlay("Tatenen", "WanderingAfterDefeatMercs");
	}
}
