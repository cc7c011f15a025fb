/*
 * Event sequence whose end step only waits a single frame.
 */
using UnityEngine;
using System.Collections;

public class BlastGlinx : DefaultEventSequence {
	public override IEnumerator SequenceEnd (){
		yield return null;
	}
}
