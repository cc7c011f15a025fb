/*
 * After a one-frame wait, shieldon enables the BikShield object's renderer and collider, so the
 * shield both shows and collides again.
 */
using UnityEngine;
using System.Collections;

public class TurnOnShield : DefaultEventSequence
{

	IEnumerator shieldon(){
		yield return null;
		GameObject shield = GameObject.Find("BikShield");
		shield.renderer.enabled = true;
		shield.collider.enabled = true;
	}

	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
}
