/*
 * switchstate walks to (1103, -61), fades out, and loads CliffArea. It then warps the player to
 * (2898, -68) facing left and fades in, close to where Hillareexit starts its walk back.
 */
using UnityEngine;
using System.Collections;

public class WindmillGoToHillArea : DefaultEventSequence {
	IEnumerator switchstate(){
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(1103, -61)));
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(2.2f);
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("CliffArea"));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(2898, -68));
		yield return null;

		AO.Instance.Face("Bik", AO.FacingDir.Left);
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2.1f);
	}
	
	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
