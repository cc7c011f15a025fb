/*
 * Switches the camp to the crop circle stage. It fades in the 2dFadeArea sprite, removes the fire,
 * Cam, Ean and Micah along with their colliders, and stops the marshmallow particles. It shows the
 * crop circle and enables the abduction and flashlight triggers. It stops both music tracks and
 * disables the forest-path crossfade trigger, so entering that path no longer changes the music,
 * then starts the abduction track.
 */
using UnityEngine;
using System.Collections;

public class State_CampScene_DiscoverCropCircle : DefaultSceneStateClass
{
	public override void SetupState ()
	{
		stateName = "DiscoverCropCircle";
		
	}
	
	public override IEnumerator ImplementState ()
	{
		AO.TurnOnSprite ("2dFadeArea");
		AO.Instance.FadeInSprite ("2dFadeArea", .7f, 4);
		AO.TurnOffSprite ("Fire");
		GameObject.Find ("FireTrigger").collider.enabled = false;
		AO.TurnOffSpriteAndCollider ("Cam");
		AO.TurnOffSpriteAndCollider ("Ean");
		AO.TurnOffSpriteAndCollider ("Micah");
		GameObject.Find ("CamMarshmallowParticles").particleSystem.enableEmission = false;
		AO.TurnOnSpriteAndCollider ("CropCircle");
		GameObject.Find ("TriggerDarkness").collider.enabled = false;
		AO.TurnOnTriggerCollider ("EnterCampSiteForAbduction");
		// The trigger that keeps the player from going back to the forest now sends the character
		// to this new point.
		GameObject.Find ("DontAllowBackToForest").GetComponent<TriggerMoveCharacter> ().moveto = new Vector3 (-448, 2, -89);
		AO.TurnOnTriggerCollider ("AutoFlashLightOn");
		
		AO.Instance.StopBackgroundMusic ();
		AO.Instance.StopBackgroundMusicTwo ();
		GameObject.Find ("EnterForestPathMusic").GetComponent<TriggerBackgroundMusicCrossFade> ().enable = false;
		
		AO.Instance.ChangeBackgroundMusic ("Music/AbductionSequence");
		yield return null;
	}
}
