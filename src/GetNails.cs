/*
 * decide waits a frame, then runs the inner sequence alreadyhavenails if havenails is set,
 * otherwise donthavenails, and waits for it to finish.
 */
using UnityEngine;
using System.Collections;

public class GetNails : DefaultEventSequence {

	IEnumerator decide () {
		yield return null;

		if (ObjectstatesBasteFarm.Instance.havenails) {
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("alreadyhavenails"));
		} else {
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("donthavenails"));
		}
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}

}
