/*
 * Stops the player, then zooms and pans the camera onto the woodpiece and holds for a second. It
 * then restores the saved position, orthographic size and front camera field of view, and turns
 * camera follow back on.
 */
using UnityEngine;
using System.Collections;

public class ZoomOnStick : DefaultEventSequence {

	
	private IEnumerator stopMovingZoomCam()
	{
		
		AO.Instance.StopPlayerCharacterMoving();
		
		AO.Instance.Face("Bik", AO.FacingDir.Left);
		
		AO.Instance.DisableCameraFollow();
		
		Transform destination = GameObject.Find("woodpiece").transform;
		
		// Position, size and field of view are saved first because the restore step tweens back to
		// these exact values.
		Vector3 origPos = AO.camera2d.transform.position;
		
		float origCamsize = AO.camera2d.orthographicSize;
		
		Camera frontCam = GameObject.Find("Front Camera").camera;
		
		float origFrontCamFov = frontCam.fieldOfView;
		
		// The first argument is the duration and the second is the target, matching the restore
		// calls. The field of view reaches 5 after 1 second, while the 2D zoom and the pan both
		// take 2.
		StartCoroutine(CameraZoom.Instance.FOVCameraOverTime(1f,5f));
		AO.PlayAudioClip("Sounds/CampScene/zoomSound");
		
		StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(2f,18f));
		
		// Only the pan is awaited; the zooms run alongside it.
		yield return StartCoroutine(AO.Instance.MoveTwoDCameraToVector2(new Vector2(destination.position.x, destination.position.z),2f));
	
		yield return new WaitForSeconds(1f);
		
		
		StartCoroutine(CameraZoom.Instance.FOVCameraOverTime(2f,origFrontCamFov));
		
		StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(2f,origCamsize));
		
		yield return StartCoroutine(AO.Instance.MoveTwoDCameraToVector2(new Vector2(origPos.x, origPos.z),2f));
		
		AO.Instance.EnableCameraFollow();
		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
