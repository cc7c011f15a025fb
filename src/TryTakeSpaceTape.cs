/*
 * Event sequence with nothing beyond a one-frame end step.
 */
using UnityEngine;
using System.Collections;

public class TryTakeSpaceTape : DefaultEventSequence {

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
}
