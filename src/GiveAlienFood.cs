/*
 * Overrides only SequenceEnd, with an end step that waits a single frame.
 */
using UnityEngine;
using System.Collections;

public class GiveAlienFood : DefaultEventSequence {

	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
