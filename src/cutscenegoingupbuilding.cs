/*
 * Cutscene of the platform riding up the building. It sets the scene state, waits for loading,
 * starts the building scroll and the clouds, zooms out, and moves washerplatform up in two stages,
 * first with camera follow and then without. SequenceEnd works under a fade: it stops the
 * scrolling and clouds, resets the building and platform, restores the hidden objects, sets the
 * same state again and switches to wind music.
 */
using UnityEngine;
using System.Collections;

public class CutSceneGoingUpBuilding : DefaultEventSequence {
	IEnumerator startmoving(){
		SceneStatesController.Instance.SetState("OutSideSkySkraper");
		yield return new WaitForSeconds(1);
		// Polls every frame, so nothing below touches the scene until loading has finished.
		while(SceneStatesController.stateLoading){
			yield return null;
		}
		AO.TurnOffSprite("SetOfficeWorker1InWindow,SetOfficeWorker2InWindow");
		AO.TurnOffSpriteAndCollider("AirIntakeVents");
		GameObject.Find("BuildingSegments").GetComponent<ScrollRepeatingObject>().MoveTo();
		GameObject.Find("Clouds1").GetComponent<SpriteRecycle>().StartMove();
		GameObject.Find("Clouds2").GetComponent<SpriteRecycle>().StartMove();
		GameObject.Find("Clouds3").GetComponent<SpriteRecycle>().StartMove();
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.far);
		AO.WarpMoveGlobal("washerplatform",new Vector3(78,0.2f,2488));
		AO.Instance.EnableCameraFollow();
		AO.Instance.FadeIn(2);
		AO.Instance.ChangeBackgroundMusic("Music/SETFlyUpBuilding",false);
		// Stage one takes the platform from 2488 to 2995 over 18 seconds with the camera
		// following; stage two goes on to 4297 in 5 seconds with the camera fixed.
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(78,2995),GameObject.Find("washerplatform"), 18));
		AO.Instance.DisableCameraFollow();
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(78,4297),GameObject.Find("washerplatform"), 5));
		yield return new WaitForSeconds(5);
	}

	public override IEnumerator SequenceEnd (){
				yield return null;
				AO.Instance.FadeOut(2f);
				yield return new WaitForSeconds(4);	
				FastForward.Instance.Hide();
				FastForward.Instance.ResetTime();
				GameObject.Find("BuildingSegments").GetComponent<ScrollRepeatingObject>().Stop();
				yield return null;
				GameObject.Find("BuildingSegments").transform.position = new Vector3(15,-1,3737);
				// The platform is left at 2995, where stage one ended, not at its final 4297.
				AO.WarpMoveGlobal("washerplatform",new Vector3(78,0.2f,2995));
				AO.TurnOnSpriteAndCollider("AirIntakeVents");
				GameObject.Find("Clouds1").GetComponent<SpriteRecycle>().StopMove();
				GameObject.Find("Clouds2").GetComponent<SpriteRecycle>().StopMove();
				GameObject.Find("Clouds3").GetComponent<SpriteRecycle>().StopMove();
				SceneStatesController.Instance.SetState("OutSideSkySkraper");
				AO.TurnOnSprite("SetOfficeWorker1InWindow,SetOfficeWorker2InWindow");
				BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Music/BackgroundWind");
				AO.Instance.FadeIn(2f);
				yield return new WaitForSeconds(2);
		}
	
	public override void AfterExit (){
	}
}
