/*
 * Alarm sequence for touching a floor field. It stops the player, plays the alert sound twice one
 * second apart alongside a red blink, then runs and waits for an inner sequence chosen by the
 * gametroninrobotbody flag.
 */
using UnityEngine;
using System.Collections;

public class TouchFloorField : DefaultEventSequence
{
	IEnumerator alert(){
		AO.Instance.StopPlayerCharacterMoving();

		AO.PlayAudioClip("Sounds/redalert2");
		StartCoroutine(ImageEffectsRenvevik.Instance.RedAlertBlink(0.5f));
		yield return new WaitForSeconds(1);
		AO.PlayAudioClip("Sounds/redalert2");
		yield return new WaitForSeconds(1);

		// A false flag runs the WithGametron variant, and a true flag runs the WithoutGametron
		// one.
		if(!ObjectstatesSETCityTwo.Instance.gametroninrobotbody){
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("TouchFloorFieldWithGametron"));
		}
		else{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("TouchFloorFieldWithoutGametron"));
		}
	}
	
	public override System.Collections.IEnumerator SequenceEnd(){
		yield return null;
	}

	public override void AfterExit()
	{
	}

}
