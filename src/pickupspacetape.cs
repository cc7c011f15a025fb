/*
 * Event sequence whose makearmfallbackdown step runs "vaporatorarmtouch" as an inner sequence and
 * waits for it to finish.
 */
using UnityEngine;
using System.Collections;

public class pickupspacetape : DefaultEventSequence{
	
	// Use this for initialization
	public pickupspacetape(){
		
	}
	IEnumerator makearmfallbackdown(){
		yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("vaporatorarmtouch"));
	}

	override public IEnumerator SequenceEnd(){
		yield return null;
	}

}
