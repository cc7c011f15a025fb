/*
 * Event sequence whose only override, SequenceEnd, waits one frame.
 */
using UnityEngine;
using System.Collections;

public class activategametronrobot : DefaultEventSequence
{
	public override System.Collections.IEnumerator SequenceEnd(){
		yield return null;
	}
}
