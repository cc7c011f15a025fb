/*
 * Switches Bik's flashlight. toggle reads whether the main BikFlashLight sprite is enabled and
 * calls Off or On. Those two are static, so they can be called without a sequence instance. Both
 * set the main sprite and its left and right extension sprites together, and they start or stop
 * the scan lines to match.
 */
using UnityEngine;
using System.Collections;

public class ToggleFlashlight : DefaultEventSequence
{
	IEnumerator toggle(){
		yield return null;
		
		SpriteTranslator flashlight = GameObject.Find("BikFlashLight").GetComponent<SpriteTranslator>();
		// Only the main sprite is checked; the extensions follow it because On and Off always set
		// all three at once.
		if(flashlight.enabled){
			Off();
		}
		else{
			On ();
		}
	}
	
	public static void On(){
		SpriteTranslator flashlight = GameObject.Find("BikFlashLight").GetComponent<SpriteTranslator>();
		ScanLines.Instance.StartScan();
		flashlight.enabled=true;
		flashlight.transform.Find("BikFlashLightLeftExt").GetComponent<SpriteTranslator>().enabled = true;
		flashlight.transform.Find("BikFlashLightRightExt").GetComponent<SpriteTranslator>().enabled = true;
	}
	
	public static void Off(){
		SpriteTranslator flashlight = GameObject.Find("BikFlashLight").GetComponent<SpriteTranslator>();
		ScanLines.Instance.StopScanTurnOffLines();
		flashlight.enabled=false;
		flashlight.transform.Find("BikFlashLightLeftExt").GetComponent<SpriteTranslator>().enabled = false;
		flashlight.transform.Find("BikFlashLightRightExt").GetComponent<SpriteTranslator>().enabled = false;
	}
	
	//Completes before intercamera transitioning is complete
	public override System.Collections.IEnumerator SequenceEnd(){
		yield return null;
	}
}
