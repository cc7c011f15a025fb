/*
 * Defines only a sequence end that yields one frame and does nothing else.
 */
using UnityEngine;
using System.Collections;

public class TestSequenceForPatch : DefaultEventSequence {


	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}




}
