/*
 * look walks to (-5533, 201), fades out over 2.1 seconds, loads LookingOverLedge, and fades back
 * in over 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class LookOverLedge : DefaultEventSequence {

	IEnumerator look () {
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-5533, 201)));
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(2.1f);
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("LookingOverLedge"));
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2);
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
