/*
 * Event sequence whose end step only yields one frame and adds nothing else.
 */
using UnityEngine;
using System.Collections;

public class AlienEntersBasementWithMeal : DefaultEventSequence {
	
	
	

	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
	}
	
}
