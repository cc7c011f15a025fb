/*
 * Plays a grenade thrown at whatever object was active when the sequence began, ending in Ammut's
 * death. SequencePreload autosaves and captures the target. lob throws the grenade, places and
 * plays the explosion, and shows the melt and shield effects. SequenceEnd plays the melting
 * animation, and AfterExit clears the red overlay and opens the death menu.
 */
using UnityEngine;
using System.Collections;

public class GrenadePowerroom : DefaultEventSequence {
	
	Transform target;
	
	public override void SequencePreload ()
	{
		SaveSystemV1.Instance.AutoSaveNoYield("UmarianInfiltration");
		// The target must be captured here, before lob runs, because lob both aims the grenade at
		// it and places the explosion there.
		target = InteractionDialogue.activeObject.transform;
	}
	
	IEnumerator lob ()
	{
		GameObject.Find("Ammut/Gernade").GetComponent<GrenadeToss>().LobGernade(target);
		yield return new WaitForSeconds(2);
		// The explosion sprite is moved to the target's x and z, at a fixed height of 19.
		AO.WarpMoveGlobal ("HoleInWallExp", new Vector3 (target.position.x, 19, target.position.z));
		AO.TurnOnSprite ("HoleInWallExp");
		AO.Instance.PlaySpriteAnimation ("HoleInWallExp", "Explosion2d");
		AO.PlayAudioClip ("Sounds/UFO Internal/Explosion5");
		
		GameObject.Find ("MeltingParticles").particleSystem.Play ();
		GameObject.Find ("BrainWashedAlien/BasicShield").renderer.enabled = true;
		ImageEffectsRenvevik.Instance.RedOverlayStay ();
		yield return StartCoroutine (ImageEffectsRenvevik.Instance.PlayEffect (ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 2));
		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		AO.TurnOffSprite ("Ammut");
		AO.TurnOnSprite ("AmmutMelting");
		AO.Instance.PlaySpriteAnimation ("AmmutMelting", "AmmutMeltingAni");
		yield return new WaitForSeconds (2);
		
	}
	
	public override void AfterExit ()
	{
		ImageEffectsRenvevik.Instance.RedOverlayDisable ();
		MainMenuEx2d.Instance.deathMenu ();
	}
}
