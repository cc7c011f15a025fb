/*
 * Puts the camp scene straight into play without the logo intro. It gives control to Bik and sets
 * the regular zoom. It marks the player as in camp, stops the camera and MainLogo animations, and
 * hides the logo. It then stops iTween on the camera and warps it to a camp position. SetupState
 * caches the camera that ImplementState later stops and moves.
 */
using UnityEngine;
using System.Collections;

public class State_CampScene_CampSiteNoIntro : DefaultSceneStateClass
{
	private GameObject mainCam;

	public override void SetupState ()
	{
		stateName = "CampSiteNoIntro";
		mainCam = GameObject.Find ("Main Camera");
	}

	public override IEnumerator ImplementState ()
	{

		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		CameraZoom.Instance.SetCamera2DZoomeLevel (CameraZoom.CameraZoomLevels.regular);
		// One frame passes after the zoom change before the view extents are measured below.
		yield return null;

		float camBot = AO.camera2d.ViewportToWorldPoint (new Vector3 (0, 0, AO.camera2d.nearClipPlane)).z;
		float camTop = AO.camera2d.ViewportToWorldPoint (new Vector3 (0, 1, AO.camera2d.nearClipPlane)).z;
		// Offsets -185 by half the 2D camera's visible z span. For example, a bottom edge of 0 and
		// a top edge of 200 give -185 + 100 = -85.
		float camZposInCamp = -185 + ((camTop - camBot) / 2);

		Objectstates.Instance.incamp = true;
		AO.TurnOffTriggerCollider ("BlockCampAreaInteractions");
		
		mainCam.animation.Stop ();
		GameObject.Find ("MainLogo").animation.Stop ();
		yield return null;
		
		AO.TurnOffSprite ("MainLogo");
		yield return null;
		GameObject.Find ("MainLogo").renderer.enabled = false;
		
		iTween.Stop (mainCam);
		yield return null;
		AO.WarpMoveGlobal ("Main Camera", new Vector3 (724, 387.89f, camZposInCamp));
	}
}
