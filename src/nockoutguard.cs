/*
 * Event sequence that knocks out the basement guard. It plays a hit sound and particles, waits for
 * a white flash, then fells the guard and records the knockout. It switches the basement exits and
 * removes the basement food from the inventory.
 */
using UnityEngine;

public class nockoutguard : DefaultEventSequence
{
 
	System.Collections.IEnumerator nockem()
	{
		AO.PlayAudioClip("Sounds/shortblip");
		
		GameObject.Find("HeadThump").particleSystem.Play();
		
		// Awaited, so the guard falls only after the 1-second flash finishes.
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.SingleWhiteFlash(1f));
		
		AO.CharacterFallOver("BasementThug", AO.fallDirection.right);
		
		AO.SetObjectState("BasementThug", 3);
		
		ObjectstatesSETCityOne.Instance.guardKnockedOut = true;
		
		// Opens the way to the upper floor and closes the stairs-out-of-basement trigger.
		AO.TurnOnTriggerCollider("MoveToUpperFloor");
		AO.TurnOffTriggerCollider("StairsOutOfBasement");
		
		Inventory.Instance.loseinv("basementFood", false);
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
}
