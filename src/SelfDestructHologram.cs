using UnityEngine;
using System.Collections;

public class SelfDestructHologram : DefaultEventSequence
{
	public SelfDestructHologram()
	{
	}
	
	GameObject exp;
	
	IEnumerator explode()
	{
		AO.PlayAudioClip("Sounds/explosion1");
		
		GameObject.Find("holoemitterexplode").particleSystem.Play();
		
		// The ray is kept in a field because GameObject.Find cannot find it again once it is
		// inactive.
		exp = GameObject.Find("HolgramRay1");
		exp.SetActive(false);
		
		yield return new WaitForSeconds(1f);
		
		AO.TurnOffSprite("Hologram");
		
		yield return new WaitForSeconds(2f);
		
		AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
		
		AO.Instance.FadeOut(3f);
		
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 3f));
	}
	
	public override IEnumerator SequenceEnd ()
	{
		exp.SetActive(true);
		
		exp.particleSystem.Play();
		
		yield return null;
	}
}
