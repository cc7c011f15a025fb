/*
 * When the airlock pad is clicked with the hand cursor, this sequence calls Toggle(true) on the
 * AirlockPad component of the AirlockPADCloseUp object.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class AirlockPADmouseHand : DefaultEventSequence {
	
	IEnumerator OpenDoorControls(){
		InteractionDialogue.activeFnName = "DoorControlmouseHand";
		StartCoroutine(GameObject.Find("AirlockPADCloseUp").GetComponent<AirlockPad>().Toggle(true));
		yield return null;
	}
}
