/*
 * Dispatcher sequence: after it exits, it starts a look sequence chosen by the camera's active
 * area.
 */
using UnityEngine;
using System.Collections;

public class AmmutLookAmmutSETCity1 : DefaultEventSequence {
	
	
	
	
	
	IEnumerator decide () {		
		
		yield return null;
		
	}

	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
	}
	
	public override void AfterExit () {
		
		// The area name is appended unchanged; for example, an active area of Bar starts
		// AmmutLookAmmut_Bar.
		string player = GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>()._activeArea;
		
		SequenceController.Instance.StartSequence("AmmutLookAmmut_" + player);
		
	}
	
	
}
