/*
 * Event sequence with no steps of its own beyond a SequenceEnd that waits one frame.
 */
using UnityEngine;
using System.Collections;

public class engageHarvestingFunc : DefaultEventSequence{
	
	// Use this for initialization
	public engageHarvestingFunc(){

	}

	override public IEnumerator SequenceEnd(){
		yield return null;	
	}

}
