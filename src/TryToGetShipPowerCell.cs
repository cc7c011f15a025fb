/*
 * Its only member is a SequenceEnd that waits one frame.
 */
using UnityEngine;
using System.Collections;

public class TryToGetShipPowerCell : DefaultEventSequence {

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
