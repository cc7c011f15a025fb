/*
 * switchstate walks to (1621, -63), fades out, and loads BikSecondArea. It then warps the player
 * to (-5727, 84) facing right and fades in, with a 2.2-second and a 2.1-second wait around the
 * 2-second fades.
 */
using UnityEngine;
using System.Collections;

public class WindmillGoback : DefaultEventSequence {
	IEnumerator switchstate(){
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(1621, -63)));
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(2.2f);
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("BikSecondArea"));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-5727, 84));
		yield return null;
		AO.Instance.Face("Bik", AO.FacingDir.Right);
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2.1f);
	}
	
	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
