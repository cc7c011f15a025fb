/*
 * Undoes EnterMeridianBack behind a two-second fade. It re-enables lights, swaps AmmutCrouched
 * back to Ammut, points the camera follow back at the player and warps the player to (1560, 479)
 * facing down. It then re-enables walking and camera following with RaylanArea limits and awaits
 * the fade-in.
 */
using UnityEngine;
using System.Collections;

public class ExitMeridianBack : DefaultEventSequence
{
	
	
	private IEnumerator exit()
	{
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2f);
		SpriteShadowMaster.Instance.ReenableLights();
		AO.TurnOffSprite("AmmutCrouched");
		AO.TurnOnSprite("Ammut");
		StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform,0f));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(1560f,479f));
		AO.Instance.Face(AO.player.name,AO.FacingDir.Bottom);
		AO.Instance.EnablePlayerCharacterWalking();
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
