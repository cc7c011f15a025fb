/*
 * At sequence end, after waiting one frame, sets the RoomsEnter scene state to Door2.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class BrainWAlienMoveToPowerRoom : DefaultEventSequence {
	
	public override IEnumerator SequenceEnd(){
		yield return null;
		SceneStatesController.Instance.SetState("RoomsEnter", "Door2");
	}
}
