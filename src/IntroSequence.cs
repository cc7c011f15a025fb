using UnityEngine;
using System.Collections;

/// <summary>
/// achieve has no body and does nothing.
/// </summary>
public class IntroSequence : DefaultEventSequence {

	IEnumerator achieve () {
		yield return null;
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
