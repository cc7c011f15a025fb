/*
 * Event sequence subclass; its overridden end step waits a single frame and then finishes.
 */
using UnityEngine;
using System.Collections;

public class AlienPopOutFromCar : DefaultEventSequence {
	
	
	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
	}
	
}
