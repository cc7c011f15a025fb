/*
 * Behind a two-second fade, this re-enables shadow lights and warps the player to (1466, 479)
 * facing down. It then restores camera following and limits with the RaylanArea constraints and
 * awaits a two-second fade-in.
 */
using UnityEngine;
using System.Collections;

public class ExitMeridian : DefaultEventSequence
{
	private IEnumerator exitmeridian()
	{
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2f);
		SpriteShadowMaster.Instance.ReenableLights();
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(1466f,479f));
		AO.Instance.Face(AO.player.name,AO.FacingDir.Bottom);
		AO.Instance.EnableCameraFollow();
		AO.Instance.EnableCameraLimit();
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("RaylanArea",true);
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
	}
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
}
