/*
 * Overrides only the sequence end, which yields one frame and changes nothing.
 */
using UnityEngine;
using System.Collections;

public class PetHex : DefaultEventSequence {



	
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
