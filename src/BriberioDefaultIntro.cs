/*
 * Plays an intro cutscene from the exterior ship camera. It animates the ship and the camera,
 * places the characters, shows a caption and speeds up the star particles. It then fades to black,
 * swaps back to the main camera and zooms it in while it returns to following. When the sequence
 * exits, AfterExit starts the OpeningCamShake sequence.
 */
using UnityEngine;
using System.Collections;

public class BriberioDefaultIntro : DefaultEventSequence {
	
	IEnumerator seq()
	{
		AO.MouseWaitIcon(true);
		

		BriberioFunctions.EnableExteriorShipCam();
		AO.Instance.DisableCameraFollow();
		GameObject briberio = GameObject.Find("BriberioExterior");
		
		briberio.animation.Play("ExteriorShipMove1");	
		GameObject exteriorCamera = GameObject.Find("ExteriorShipCamera");
		exteriorCamera.animation.Play("BriberioCam1Rotate");
		
		//put the players on their beds
		AO.WarpMoveGlobalPlayerCharacter(new Vector3(660.2764f,2,71.60486f));
		AO.Instance.Face("Ammut", AO.FacingDir.Bottom);		
		AO.WarpMoveGlobalAICharacter("Tatenen", new Vector3(723.6421f,2,-521.9954f)); 
		briberio.transform.localPosition = new Vector3(1015.175f,1015.175f,1615.853f);

		AO.Instance.fadingText.StartFadingText("Meanwhile, on the \n mercenary ship Briberio...",4f,3,TextButtonBase.HorzAlignment.Center,TextButtonBase.VertAlignment.Bottom,0f,10);
		ComputerSystemV2.Instance.DeactivateTarget("Umarian Vessel");
		
		// Setting startSpeed, then stopping, waiting one frame and playing again restarts the star
		// emission at speed 300.
		ParticleSystem stars = GameObject.Find("MovingStars").particleSystem;
		stars.startSpeed = 300;
		stars.Stop();
		yield return null;
		stars.Play();
		GameObject.Find("EngineRoomCamShake1").collider.enabled = true;
		yield return new WaitForSeconds(5.5f);
		FastForward.Instance.Align();
		ComputerSystemV2.Instance.ActivateTarget("Asteroid Field");
		yield return new WaitForSeconds(13);

		AO.Instance.FadeOut(2);
		// Waiting 2.1 seconds lets the 2-second fade finish before the exterior camera is switched
		// off.
		yield return new WaitForSeconds(2.1f);

		BriberioFunctions.DisableExteriorShipCam();
		Camera.main.transform.position = new Vector3(8, 387, 101);
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.far);
		yield return new WaitForSeconds(1);
		// This is not yielded, so the 10-second zoom runs alongside the 10-second camera return
		// and the 10-second wait below.
		StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(CameraZoom.CameraZoomLevels.regular, 10));
		yield return null;
		Camera.main.gameObject.AddComponent<AdjustPixelMovement>();
		StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(10.0f));
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(10);
		Destroy (Camera.main.GetComponent<AdjustPixelMovement>());
		yield return null;
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit ()
	{
		
		SequenceController.Instance.StartSequence("OpeningCamShake");
	}

}
