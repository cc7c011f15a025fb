/*
 * Event sequence for shoving the grenade into the monster's mouth. It stops the monster, zooms in,
 * pulls it next to Ammut and plays the shove animation. It then shows the grenade in the closed
 * mouth and zooms out. Once the animation ends, it drops the pole item, restores walking and
 * restarts the monster's attack loop.
 */
using UnityEngine;
using System.Collections;

public class ShoveGrenade : DefaultEventSequence {

	IEnumerator shove () 
	{
		ShirShirMovement shirshir = GameObject.Find("Monster").GetComponent<ShirShirMovement>(); 
		shirshir.StopMovement(); 
		yield return StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(CameraZoom.CameraZoomLevels.close,1f));
		// The monster is set 172 less in x and 90 less in z than Ammut, so Ammut at (1000, y, 400)
		// gives (828, 310).
		Vector2 newpos = new Vector2(AO.player.transform.position.x-172f, AO.player.transform.position.z-90f); 
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(newpos, shirshir.gameObject, .5f)); 
		AO.TurnOffSprite("GrenadeOnStick"); 
		AO.Instance.PlayCharacterAnim(AO.player,"AmmutShoveGrenade"); 
		yield return new WaitForSeconds(.45f); 
		AO.PlayAudioClip("Sounds/shortblip"); 
		StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(CameraZoom.CameraZoomLevels.far,1f)); 
		AO.TurnOnSprite("GrenadeInMonsterMouth"); 
		shirshir.HeadClosed(); 
		while(AO.player.GetComponent<SpriteAnimationTranslator>().IsPlaying("AmmutShoveGrenade"))
		{
			yield return null; 
		}
		Inventory.Instance.loseinv("gernadetapedtopole"); 
		GameObject.Find("poleawaytext").GetComponent<TextButtonBase>().Hide(); 
		AO.EndZoomedObject("ThrustGrenade"); 
		AO.Instance.EnablePlayerCharacterWalking(); 
		AO.Instance.Face("Ammut", AO.FacingDir.Left); 
		StartCoroutine(shirshir.Sequence()); 
		AO.TurnOnTriggerCollider("ExitMonsterPathDuringAttack"); 
	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
}
