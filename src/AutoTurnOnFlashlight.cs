/*
 * Flashlight event sequence for the camp. FadeOut steps through a glitch clip, a distortion
 * effect, a fade of 2dFadeArea and a trigger collider, one after another. Decide waits on
 * BikFlashlight's flashlight check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoTurnOnFlashLight : DefaultEventSequence 
{
	
	
	
	
	#region Sequence	
	
	
	IEnumerator FadeOut()
	{
		AO.PlayAudioClip("Sounds/CampScene/AlienGlitch");
        yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 1f));
		AO.Instance.FadeInSprite("2dFadeArea", 1f, 3f);
		// Waits 3 seconds, matching the 3f passed to the fade call, before DontAllowBackToForest
		// is turned on.
		yield return new WaitForSeconds(3f);
		AO.TurnOnTriggerCollider("DontAllowBackToForest");
		
	}
	
	#endregion
	
	#region Helper
	IEnumerator Decide()
	{
		yield return StartCoroutine(GameObject.Find("Sequences").GetComponent<BikFlashlight>().CheckToTurnOnFlashlight());
		yield return null;
	}

    #endregion
    #region Sequence End
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    #endregion
}
