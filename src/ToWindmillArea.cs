/*
 * switchstate fades out, loads WindmillArea after a 2.2-second wait, and fades back in. Unlike
 * Hillareexit it neither walks nor moves the player, and AfterExit is empty.
 */
using UnityEngine;
using System.Collections;

public class ToWindmillArea : DefaultEventSequence {
	IEnumerator switchstate(){
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(2.2f);
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("WindmillArea"));
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2.1f);
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
	
	public override void AfterExit(){
	}
}
