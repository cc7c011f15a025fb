/*
 * switchstate walks to (2897, -66), fades out, and loads WindmillArea. It then warps the player to
 * (1106, -66) facing right and fades back in.
 */
using UnityEngine;
using System.Collections;

public class Hillareexit : DefaultEventSequence {

	IEnumerator switchstate () {
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(2897, -66)));
		AO.Instance.FadeOut(2);
		// The 2.2-second wait outlasts the 2-second fade, so the state loads on a dark screen.
		yield return new WaitForSeconds(2.2f);
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("WindmillArea"));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(1106, -66));
		yield return null;
		AO.Instance.Face("Bik", AO.FacingDir.Right);
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2.1f);
	}
	
	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
