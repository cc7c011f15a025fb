/*
 * Sequence subclass whose end step waits one frame and adds nothing.
 */
using UnityEngine;
using System.Collections;

public class ClimbStairs : DefaultEventSequence {

	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
	}
	
}
