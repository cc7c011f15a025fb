/*
 * Marks LiftControlsBottomFunc as the active dialogue function name, then plays the border's open
 * animation forward from its start and waits two seconds.
 */
using UnityEngine;
using System.Collections;

public class LiftControlsBottomFunc: DefaultEventSequence {
	
	IEnumerator StartLiftControls()
	{
		InteractionDialogue.activeFnName = "LiftControlsBottomFunc";
		
		GameObject listCon = GameObject.Find("LiftControls Border");
		listCon.animation["NavsystemOnOffSize1"].speed = 1;
		//play the default
		listCon.animation["NavsystemOnOffSize1"].time = 0;
		listCon.animation.Play("NavsystemOnOffSize1");
		yield return new WaitForSeconds(2);
		
	}
	
}
