/*
 * On exit, starts Bik's follow-up look sequence. It picks the BeforeTalkToTatAmmut variant while
 * the first escape-cell trigger's collider is enabled, and AfterTalkToTatAmmut otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BikLookBikUFOInternal : DefaultEventSequence {
	
	IEnumerator decide(){
		yield return null;
		
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit(){
		string newState = string.Empty;
		// true for first query, false for second
		if(GameObject.Find("BikEscapeCellTrigger1").collider.enabled){
			newState = "BeforeTalkToTatAmmut";
		}
		else{
			newState = "AfterTalkToTatAmmut";
		}
		
		SequenceController.Instance.StartSequence("BikLookBik_" + newState);
	}
}
