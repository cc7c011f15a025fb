/*
 * Event sequence with no steps of its own beyond a SequenceEnd that waits one frame.
 */
using UnityEngine;
using System.Collections;

public class shovelrobothatch : DefaultEventSequence{
	
	// Use this for initialization
	public shovelrobothatch(){
		
	}

	override public IEnumerator SequenceEnd(){
		yield return null;
	}

}
