/*
 * Toggles the camp flashlight graphics. CheckToTurnOnFlashlight first checks the scene state, then
 * chooses on or off from the 2dFlashLight sprite's alpha and enabled flag. FlashLightOnOff sets
 * that sprite and its two side sprites one way and the 2dFadeArea overlay the other way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BikFlashlight : DefaultEventSequence 
{
	
	
	

	#region Helper
	public IEnumerator CheckToTurnOnFlashlight()
	{	
		// Outside DiscoverCropCircle, only the flashlightNegative inner sequence runs and the
		// flashlight is left as it is.
		if (SceneStatesController.currentState != "DiscoverCropCircle")
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("flashlightNegative"));
            yield break;
		}//
		else  
		{
			SpriteTranslator flashlight2d = GameObject.Find("2dFlashLight").GetComponent<SpriteTranslator>();
			// The light counts as off when it is disabled or its alpha is anything but 1. For
			// example, alpha 0.5 on an enabled sprite still takes the turn-on path.
			if (flashlight2d.spriteColor.a != 1f || flashlight2d.enabled == false)
			{
                AO.sounds.SendMessage("objectpickup");
				yield return new WaitForSeconds(0.5f);					
			    // Not awaited, so the check returns without waiting for the toggle to finish.
			    StartCoroutine(FlashLightOnOff(true));
			}
			else
			{
				yield return new WaitForSeconds(0.5f);
				StartCoroutine(FlashLightOnOff(false));
			}
		}//else
	}//check for flashlight	


	IEnumerator FlashLightOnOff(bool on)
	{
	    SpriteTranslator flashlight2d = GameObject.Find("2dFlashLight").GetComponent<SpriteTranslator>();
		SpriteTranslator campFade2d =GameObject.Find("2dFadeArea").GetComponent<SpriteTranslator>();
		if(on == true)
		{
			flashlight2d.enabled = true;
			AO.TurnOnSprite("2dFlashLightExtRight");
			AO.TurnOnSprite("2dFlashLightLeft");
			campFade2d.enabled = false;		
		}
		else 
		{
		    campFade2d.enabled = true;
			flashlight2d.enabled = false;
			AO.TurnOffSprite("2dFlashLightExtRight");
			AO.TurnOffSprite("2dFlashLightLeft");
		}
		
		yield return null;
	}
	
	#endregion
}
