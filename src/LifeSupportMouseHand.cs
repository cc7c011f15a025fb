/*
 * TurnOn waits for the LifeSupportController on LifeSupportZoomed to finish its own TurnOn
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class LifeSupportMouseHand: DefaultEventSequence {
	
	
	IEnumerator TurnOn()
	{
		yield return StartCoroutine(GameObject.Find("LifeSupportZoomed").GetComponent<LifeSupportController>().TurnOn());
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}

}
