using UnityEngine;
using System.Collections;

/// <summary>
/// Has no steps of its own; it only supplies an empty end so the sequence can finish.
/// </summary>
public class UseCupWithJuiceSecStation : DefaultEventSequence
{

	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
}
