/*
 * flyoff animates the boat leaving and ends by running switcharea. switcharea resets the camera
 * limits, brings back Ammut, Talandra and Tatenen, and drops the boat from above into a smash. It
 * then places the group and hides the farm props and guards. Both coroutines look the boat up by
 * name; flyoff shrinks its scale and switcharea resets it to one before it is seen again. newmus
 * is not called from this class.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Boat takeoff from the hill, crash landing near the group, then loading the Briberio level.
/// </summary>
public class FlyBoatSuccess : DefaultEventSequence {
	IEnumerator flyoff(){
		Inventory.Instance.loseinv ("Bone", false);
		AO.PlayAudioClip("Sounds/Baste/takeoffinboat");
		var boat = GameObject.Find("BoatOnHill").transform;
		// The camera switches to the boat without waiting.
		StartCoroutine(AO.Instance.ChangeCamFollowTarget(boat, 0));
		// The first 0.5-second hop is awaited; afterwards y is forced to -1, keeping x and z.
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(boat, new Vector2(2454, 98), .5f));
		boat.transform.position = new Vector3(boat.transform.position.x, -1, boat.transform.position.z);
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(boat, new Vector2(2317, 49), 1));
		// Boat and BikInBoat child get the same scale each stage so they shrink together: 0.5 over
		// 0.9 seconds during a 1-second move, then 0.1 over 1.9 seconds during a 2-second move.
		boat.GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(new Vector2(0.5f, 0.5f), 0.9f);
		boat.Find("BikInBoat").GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(new Vector2(0.5f, 0.5f), 0.9f);
		// The 1.1-second wait lets the 1-second move finish before the next stage begins.
		yield return new WaitForSeconds(1.1f);
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(boat, new Vector2(2288, 5), 2));
		boat.GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(new Vector2(0.1f, 0.1f), 1.9f);
		boat.Find("BikInBoat").GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(new Vector2(0.1f, 0.1f), 1.9f);
		AO.Instance.FadeOut(2.0f);
		// 2.5 seconds covers the 2-second fade-out before switching areas.
		yield return new WaitForSeconds(2.5f);
		yield return StartCoroutine(switcharea());
	}



	IEnumerator switcharea(){
		yield return null;

		AO.Instance.EnableCameraFollow();
		AO.Instance.SetNewCameraFollowConstraints(970, -3514, 679, -124, true);
		// Copies the limits set on the line above, so it must follow
		// SetNewCameraFollowConstraints.
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		AO.TurnOffSprite("Bik");
		
		AO.EnableCharacter("Ammut");
		GameObject.Find("Ammut").GetComponent<SpriteShadowCaster>().ResumeShadows();
		AO.EnableCharacter("Talandra");
		GameObject.Find("Talandra").GetComponent<SpriteShadowCaster>().ResumeShadows();
		AO.EnableCharacter("Tatenen");
		GameObject.Find("Tatenen").GetComponent<SpriteShadowCaster>().ResumeShadows();
		yield return null;
		AO.Instance.FadeIn(1);
		var boat = GameObject.Find("BoatOnHill").transform;
		// The boat is placed at y 5, z 440 and then lerped to (-2922, -4); the written -2922 - 0
		// is just -2922.
		AO.WarpMoveGlobal("BoatOnHill", new Vector3(-2922, 5, 440));
		
		// Undoes the 0.1 scale set in flyoff; without it the boat would reappear tiny.
		boat.GetComponent<SpriteTranslator>().scale = Vector2.one;
		GameObject.Find("BikInBoat").GetComponent<SpriteTranslator>().scale = Vector2.one;
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(boat, new Vector2(-2922- 0, -4), 2));
		// The shake is not awaited; the impact is shown by swapping BoatOnHill for SmashedBoat at
		// (-2919, 1, -4).
		StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(0.5f));
		AO.PlayAudioClip("Sounds/medshortblip");
		AO.WarpMoveGlobal("SmashedBoat", new Vector3(-2919, 1, -4));
		AO.TurnOnSprite("SmashedBoat");
		AO.TurnOffSprite("BoatOnHill");
		AO.Instance.FadeOut(1);
		// Everything after this 1-second fade is arranged on a dark screen; switcharea does not
		// fade back in.
		yield return new WaitForSeconds(1.1f);
		AO.TurnOffSprite("BikInBoat");
		// Awaited here, unlike the camera change in flyoff.
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform, 0));
		AO.WarpMoveGlobalAICharacter("Tatenen", new Vector2(-3044, -14 ));
		AO.WarpMoveGlobalAICharacter("Ammut", new Vector2(-3066, -70 ));
		AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(-3020, -75));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-2964, -33));
		AO.Instance.Face("Tatenen", AO.FacingDir.Right);
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		AO.Instance.Face("Talandra", AO.FacingDir.Right);
		AO.Instance.Face("Bik", AO.FacingDir.Left);
		AO.TurnOffSpriteAndCollider("shovel");
		AO.TurnOffSpriteAndCollider("BrokenFarmRobot");
		GameObject.Find("BrokenFarmRobot").GetComponent<SpriteShadowCaster>().TurnOffShadows();
		AO.TurnOnSprite("spacetape");
		AO.DisableCharacter("Guard3");
		AO.DisableCharacter("Guard1");
		AO.DisableCharacter("Guard2");
		yield return null;
		AO.Instance.FadeOutBackgroundMusic(2.0f);
	}

	IEnumerator newmus(){
		yield return null;
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BackgroundWind");
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
	
	/// <summary>
	/// The Briberio state is set before the load so the new level opens on the pull-away cutscene.
	/// </summary>
	public override void AfterExit(){
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.BriberioPullAwayFromBasteCutScene);
		AO.LoadNewLevel("Briberio");
	}
}
