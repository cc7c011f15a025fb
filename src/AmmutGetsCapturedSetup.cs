/*
 * Sequence that registers AmmutGetsCaptured to run at the end of the move from the bar to the
 * alley next to it.
 */
using UnityEngine;
using System.Collections;

public class AmmutGetsCapturedSetup : DefaultEventSequence {
	
	IEnumerator setup () {
		
		TriggerMoveToNewArea.SetMoveToTrigger("MoveToAlleyWayWithBarFromBar","AmmutGetsCaptured",TriggerMoveToNewArea.SequencePosition.End);
		
		yield return null;
		
	}
	

	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	
		
	}
	

	
}
