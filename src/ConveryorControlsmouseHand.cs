/*
 * Toggles the room 1 conveyor. If Ammut is more than 10 units from the controls, he walks there
 * first. He then faces up and plays the interaction animation. A sound plays, and the four
 * conveyor animations are either frozen or resumed. StoppedConveyorRoom1 records which state
 * applies and is flipped on every use.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ConveryorControlsmouseHand : DefaultEventSequence {
	
	IEnumerator TouchConveryorControls(){
		// Distance is measured on the ground plane, comparing the player's x and z with the spot
		// at x 57, z 1251. A player at (60, 1255) is 5 away and skips the walk.
		float distance = Vector2.Distance(new Vector2(57f, 1251f), new Vector2(AO.player.transform.position.x,AO.player.transform.position.z));
		Debug.Log (distance);
		if(distance > 10f){
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(57f, 1251f)));
		}
		AO.Instance.Face("Ammut", AO.FacingDir.Top);
		
		yield return null;
		yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
		
		GameObject lights = GameObject.Find("ConveyorLightCover");
		GameObject lights2 = GameObject.Find("ConveyorLightCoverTop");
		GameObject probe1 = GameObject.Find("DeactiveProbeOnConveyor1");
		GameObject probe2 = GameObject.Find("DeactiveProbeOnConveyor2");
		AO.PlayAudioClip("Sounds/loopbacksound1", 0.2f);
		if(!ObjectstatesUFOInternal.Instance.StoppedConveyorRoom1){
			// Speed 0 pauses each animation state where it is, so setting speed 1 later resumes
			// from the same frame.
			lights.animation["ConveyorLights"].speed = 0f;
			lights2.animation["ConveyorLights2"].speed = 0f;
			probe1.animation["ConveyorBeltProbe"].speed = 0f;
			probe2.animation["ConveyorBeltProbe"].speed = 0f;
			ObjectstatesUFOInternal.Instance.StoppedConveyorRoom1 = true;
		}
		else{
			lights.animation["ConveyorLights"].speed = 1f;
			lights2.animation["ConveyorLights2"].speed = 1f;
			probe1.animation["ConveyorBeltProbe"].speed = 1f;
			probe2.animation["ConveyorBeltProbe"].speed = 1f;
			ObjectstatesUFOInternal.Instance.StoppedConveyorRoom1 = false;
		}
		yield return null;
	}
}
