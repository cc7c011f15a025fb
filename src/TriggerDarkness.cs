/*
 * Plays a sound and a one-second distortion, switches the scene state, glitches the screen and
 * sends the dog sprinting off. On sequence end the dog's sprite and collider are turned off.
 * Glitch2 replays the glitch with its sound.
 */
using UnityEngine;
using System.Collections;

public class TriggerDarkness : DefaultEventSequence {
	private IEnumerator fadelights()
	{
			
		AO.PlayAudioClip("Sounds/CampScene/CropCircleAppear");
		
		
		// Awaited, so the scene state changes only after the distortion finishes.
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 1f));
		
		SceneStatesController.Instance.SetState("DiscoverCropCircle");
		
		yield return new WaitForSeconds(.5f);
		
		AO.PlayAudioClip("Sounds/CampScene/AlienGlitch");
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.Glitch1());
		
		yield return new WaitForSeconds(1f);
		
		GameObject.Find("Dog").GetComponent<AIFollowNew>().sprint = true;
		
		// Not awaited; the coroutine ends as soon as the dog starts moving.
		AO.Instance.NPCWalkToPointNoYield(new Vector3(838f, 2f, -129f), "Dog");
		
		
	}
	
	private IEnumerator Glitch2()
	{
		
		AO.PlayAudioClip("Sounds/CampScene/AlienGlitch");
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.Glitch1());
		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
		
		AO.TurnOffSpriteAndCollider("Dog");
	}
	
	
}
