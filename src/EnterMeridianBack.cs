/*
 * Behind a two-second fade, this fixes the camera at (0, 3355), disables the clipping planes and
 * sets the zoom to regular. It swaps the Ammut sprite for AmmutCrouched, warps the player to (115,
 * 3309) crouched without a gun and disables walking. On exit it starts XalfIntimidatesMerd only
 * when Xalf's object state is 2.
 */
using UnityEngine;
using System.Collections;

public class EnterMeridianBack : DefaultEventSequence
{
	private IEnumerator enter()
	{
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2f);
		SpriteShadowMaster.Instance.DisableLights();	
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("InsideRooms",false);
		AO.Instance.DisableCameraFollow();
		StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(0f,3355f),0f));
		ClippingPlanesController.Instance.DisableClippings();
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		AO.TurnOnSprite("AmmutCrouched");
		AO.TurnOffSprite("Ammut");
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(115f,3309f));
		yield return null;
		AO.Instance.Face("Ammut",AO.FacingDir.Left);
		yield return null;
		AO.ChangeSprite(AO.player, "Ammut_Crouch_noGun");
		AO.Instance.DisablePlayerCharacterWalking();
		AO.Instance.FadeIn(2f);	
		yield return new WaitForSeconds(2f);
			}
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	public override void AfterExit()
	{
		if (AO.GetObjectState("Xalf")==2)
		{
			SequenceController.Instance.StartSequence("XalfIntimidatesMerd");		
		}
	}
}
