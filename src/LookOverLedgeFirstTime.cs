using UnityEngine;
using System.Collections;

/// <summary>
/// Its only member is a SequenceEnd that waits one frame.
/// </summary>
public class LookOverLedgeFirstTime : DefaultEventSequence {

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
