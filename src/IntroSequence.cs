using UnityEngine;
using System.Collections;

/// <summary>
/// achieve does nothing but wait a frame.
/// </summary>
public class IntroSequence : DefaultEventSequence {

	IEnumerator achieve () {
		yield return null;
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
