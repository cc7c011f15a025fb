/*
 * Event sequence in which the guards see the player: a guard fires at the player, who vanishes
 * behind a distortion effect and a fade-out. On exit the death menu opens.
 */
using UnityEngine;

public class WalkIntoGuardsSight : DefaultEventSequence 
{
	public override void SequencePreload()
	{
		// Disabled at preload so the guard-sight trigger cannot start this sequence again while it
		// is running.
		AO.TurnOffTriggerCollider("TriggerDeathGuardsSee");
	}
	
	System.Collections.IEnumerator thugfire()
	{
		AO.Instance.Face("SetThug2", AO.FacingDir.Bottom);
		AO.Instance.Face("SetThug", AO.FacingDir.Bottom);
		
		yield return null;
		
		AO.ChangeSprite(GameObject.Find("SetThug2"), "SetThug_Front1GUN");		
		AO.ChangeSprite(GameObject.Find("SetThug2"), "SetThug_Front1GUN");		
		
		// Aimed at the player just before firing.
		FireBlasterTimer thugBlaster =  GameObject.Find("SetThug2").GetComponent<FireBlasterTimer>();
		
		thugBlaster.SetTarget(AO.player);
		
		thugBlaster.FireLaser();
		
		yield return null;

		// The player sprite is hidden 0.3 seconds after the shot.
		yield return new WaitForSeconds(0.3f);
		
		AO.TurnOffSprite("Ammut");
		
		// The distortion effect is not awaited, so it runs during the 2-second fade-out; the final
		// wait lets the fade finish before exit.
		StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 1f));
		
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2f);
		
		
	}
	
	System.Collections.IEnumerator dead()
	{
		
		yield return null;
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
	public override void AfterExit()
	{
		MainMenuEx2d.Instance.deathMenu();
	}	
}
