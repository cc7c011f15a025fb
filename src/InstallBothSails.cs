/*
 * Its only member is a SequenceEnd that waits one frame.
 */
using UnityEngine;
using System.Collections;

public class InstallBothSails : DefaultEventSequence {

	public override IEnumerator SequenceEnd () {
		yield return null;
	}

}
