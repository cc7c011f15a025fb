/*
 * After a one-frame wait, shieldoff hides the BikShield object's renderer and disables its
 * collider, so the shield neither shows nor collides.
 */
using UnityEngine;
using System.Collections;

public class TurnOffBikShield : DefaultEventSequence
{
	public IEnumerator shieldoff(){
		yield return null;
		GameObject shield = GameObject.Find("BikShield");
		shield.renderer.enabled = false;
		shield.collider.enabled = false;
	}

	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
}
