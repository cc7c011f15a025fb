/*
 * Event sequence that waits a frame, then closes the "ThrustGrenade" close-up and hides its text.
 * It lets Ammut walk again facing left, hides the grenade sprite and enables the monster-path exit
 * trigger.
 */
using UnityEngine;
using System.Collections;

public class PutAwayGrenade : DefaultEventSequence {

	IEnumerator putaway () 
	{
		yield return null; 
		AO.EndZoomedObject("ThrustGrenade"); 
		GameObject.Find("poleawaytext").GetComponent<TextButtonBase>().Hide(); 
		AO.Instance.EnablePlayerCharacterWalking(); 
		AO.Instance.Face("Ammut", AO.FacingDir.Left); 
		AO.TurnOffSprite("GrenadeOnStick"); 
		AO.TurnOnTriggerCollider("ExitMonsterPathDuringAttack"); 
	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
}
