/*
 * Plays the grenade blast on the airlock pad and the escape through the hole it opens. The grenade
 * is lobbed at AirlockPAD. After 2 seconds the camera shakes and the pad sprite switches to its
 * blown-up look. Then Ammut and Tatenen each leave through the hole.
 */
using UnityEngine;
using System.Collections;

public class GernadeOnForcefieldPanel : DefaultEventSequence {
	
	
	IEnumerator toss()
	{
		GameObject.Find("Ammut/Gernade").GetComponent<GrenadeToss>().LobGernade(GameObject.Find("AirlockPAD").transform);
		yield return new WaitForSeconds(2);
		StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(5));
		AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
		AO.TurnOnSprite("HoleInWallExp");
		AO.Instance.PlaySpriteAnimation("HoleInWallExp", "Explosion2d");
		
		AO.ChangeSprite(GameObject.Find("AirlockPAD/SpriteObject"), "ForceFieldControlsBlownUp");
		
		// Three explosions follow 0.5 and 0.2 seconds apart, each with its own sound, sprite and
		// Explosion2d animation; the hole sprites appear after the last one.
		yield return new WaitForSeconds(.5f);
				
		AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
		AO.TurnOnSprite("HoleInWallExp2");
		AO.Instance.PlaySpriteAnimation("HoleInWallExp2", "Explosion2d");
		
		yield return new WaitForSeconds(.2f);
		
		AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
		AO.TurnOnSprite("HoleInWallExp3");
		AO.Instance.PlaySpriteAnimation("HoleInWallExp3", "Explosion2d");
		
		AO.TurnOnSprite("HoleInWall");
		AO.TurnOnSprite("HoleInWallTop");
	
		// Ammut, then Tatenen, turns 180 degrees locally, slides to (-110, 51) over 1 second,
		// shrinks to zero scale over 0.7 seconds and is hidden; Tatenen starts only once Ammut is
		// gone.
		iTween.RotateTo(AO.player, iTween.Hash("islocal",true,"y",180, "time",.2f, "easetype",iTween.EaseType.linear));
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(AO.player.transform, new Vector2(-110,51), 1));
		yield return StartCoroutine(AO.player.GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp(new Vector2(0,0),.7f));
		AO.TurnOffSprite("Ammut");
		
		GameObject tat = GameObject.Find("Tatenen");
		iTween.RotateTo(tat, iTween.Hash("islocal",true,"y",180, "time",.2f, "easetype",iTween.EaseType.linear));
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(tat.transform, new Vector2(-110,51), 1));
		yield return StartCoroutine(tat.GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp(new Vector2(0,0),.7f));
		AO.TurnOffSprite("Tatenen");
		
		yield return new WaitForSeconds(1);
		
	}
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}

}
