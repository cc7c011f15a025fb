/*
 * Event sequence for the vaporator arm. rotatearm tilts VaporatorArmBreak to local z -37 with a
 * blip; rotatearmbackandputtape resets it to 0, blips again and turns on the spacetape sprite and
 * collider.
 */
using UnityEngine;
using System.Collections;

public class vaporatorarmtouch : DefaultEventSequence{
	
	// Use this for initialization
	public vaporatorarmtouch(){
		
	}
	IEnumerator rotatearm(){
		yield return null;
		GameObject.Find("VaporatorArmBreak").transform.localEulerAngles = new Vector3(0,0,-37);
		AO.PlayAudioClip("Sounds/shortblip");
	}
	IEnumerator rotatearmbackandputtape(){
		yield return null;
		GameObject.Find("VaporatorArmBreak").transform.localEulerAngles = new Vector3(0,0,0);
		AO.PlayAudioClip("Sounds/shortblip");
		AO.TurnOnSpriteAndCollider("spacetape");
	}
	override public IEnumerator SequenceEnd(){
		yield return null;
	}

}
