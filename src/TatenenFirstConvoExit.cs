/*
 * Ends the first conversation by raising an alert, then moves the characters to the upper
 * elevator. startalert swaps the exit question, marks a target on the sensor, closes the overlay,
 * and starts the warning light, the red alert and the screen blinking. startfadeout sets the alert
 * stage to 2 and starts a fade to black. SequenceEnd warps both characters while the screen is
 * dark and forces the elevator up before fading back in.
 */
using UnityEngine;
using System.Collections;

public class TatenenFirstConvoExit : DefaultEventSequence 
{
	IEnumerator startalert()
	{
		//set topic to exit
		AO.dialoguebox.tempFunction = "none";
		AO.dialoguebox.DeactivateQuestion("exitconvinitial");
		AO.dialoguebox.ActivateQuestion("exitconv");

		// This flag is set before the overlay ends, so the sensor target is already marked when
		// play resumes.
		ObjectstatesBriberio.Instance.targetonsensor1 = true;
		AO.dialoguebox.overlayEndInEvent();
		
		//explode asteroid, blink red light
		GameObject.Find("warning").GetComponent<warningBlinking>().triggered = true;
		StartCoroutine(GameObject.Find("warning").GetComponent<warningBlinking>().blink());
		StartCoroutine(GameObject.Find("NavBak").GetComponent<ComputerSystem>().Redalert(true));
		StartCoroutine(ImageEffectsRenvevik.Instance.RedAlertBlink(1.227f));

		//animation
		ComputerSystemV2.Instance.ActivateTarget("Umarian Vessel");
		
		yield return null;
	}
	
	IEnumerator startfadeout()
	{
		// Alert stage 2 makes TatenenmouseTalk's DefaultState open the "checksensor" topic on the
		// next talk.
		ObjectstatesBriberio.Instance.redalert = 2;
		
		AO.MouseWaitIcon(true);
		AO.Instance.FadeOut(3f);
		
		AO.Instance.AIWalkToPointNoYield(new Vector3(-45f, 2f, 1f)); //because the Tatenen_WalkDown script finished it will debug log error
		InteractionDialogue.SetActiveObject(GameObject.Find("ElevatorTop"));
		
		yield return null;
	}
	
	public override IEnumerator SequenceEnd()
	{
		AO.MouseWaitIcon(true);
		
		// Waits 2 seconds into the 3-second fade started in startfadeout, then warps both
		// characters.
		yield return new WaitForSeconds(2.0f);
		AO.MouseWaitIcon(true);
		AO.WarpMoveGlobalPlayerCharacter(new Vector3(-113.55f, 2.5f, 20.23f)); //protag
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		AO.WarpMoveGlobalAICharacter("Tatenen", new Vector3(-109.9f, -22.25f, -49.5f));
		AO.Instance.Face("Tatenen", AO.FacingDir.Left);
		
		// The elevator is forced up while the screen is dark, to match the warped positions.
		GameObject.Find("ElevatorTop").GetComponent<Elevator>().ForceUp();
		
		AO.Instance.FadeIn(3f);
		
		
		yield return new WaitForSeconds(3.0f);
		// The new move point is set only after the 3-second fade-in has finished.
		GameObject.Find("Tatenen").GetComponent<Interactor>().moveToPoint = new Vector3(-103f, 2f, 23f);
	}
}
