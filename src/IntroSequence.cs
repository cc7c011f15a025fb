using UnityEngine;
using System.Collections;

/// <summary>
/// achieve has no body and does nothing.
/// </summary>
public class IntroSequence : DefaultEventSequence {

	void achieve () {
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
