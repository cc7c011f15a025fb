/*
 * stepbak fades out, hides the StepBack button, and reloads BikSecondArea. It then points the
 * camera at the player, warps it to (-5538, 197) facing up, fades in, and walks to (-5538, 155).
 */
using UnityEngine;
using System.Collections;

public class StepBack : DefaultEventSequence {
	IEnumerator stepbak(){
		AO.Instance.FadeOut(2);
		// The 2.1-second wait lets the 2-second fade finish before the button hides and the state
		// switches.
		yield return new WaitForSeconds(2.1f);
		GameObject.Find("StepBack").GetComponent<TextButtonBase>().Hide();
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("BikSecondArea"));
		StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform, 0));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-5538, 197));
		yield return null;
		AO.Instance.Face("Bik", AO.FacingDir.Top);
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2.0f);
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-5538, 155)));
	}
	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
