/*
 * attatchtoplatform waits a frame, attaches the two window washers to the washer platform and
 * stops their automatic walking animation. detatch waits a frame and calls the platform's static
 * detach method.
 */
using UnityEngine;
using System.Collections;

public class washerscomedown : DefaultEventSequence
{
	IEnumerator attatchtoplatform(){
		yield return null;
		// The array is sized for exactly the two washers that are found by name below.
		Transform[] washers = new Transform[2];
		washers[0] = GameObject.Find("WindowWasher").transform;
		washers[1] = GameObject.Find("WindowWasher2").transform;
		MoveWasherPlatform.AttachCharacterToWasherPlatform(washers);
		//don't start walking animation
		foreach (Transform trans in washers) {
			trans.GetComponent<CharacterWalkingAnimation>().allowAutoWalkingAnimation = false;
		}
	}
	
	IEnumerator detatch(){
		yield return null;
		MoveWasherPlatform.DetatchCharacterFromWasherPlatform();
	}
	
	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
}
