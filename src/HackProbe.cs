/*
 * Opens the zoomed probe-hacking view: it stops the blinking prompt, swaps the zoomed objects,
 * starts the scan lines and screen particles, and waits about two seconds. In joystick mode it
 * shows instructions first, then starts the arrows and spawning.
 */
using UnityEngine;
using System.Collections;

public class HackProbe: DefaultEventSequence {
	
	IEnumerator starthack()
	{
		GameObject.Find("HackBlink").GetComponent<SpriteTranslator>().StopBlinking();
		AO.EndZoomedObject("HackProbeText");
		AO.StartZoomedObject("ProbeHackingZoomed",true);
		ScanLines.Instance.StartScan();
		GameObject.Find("ScreenParticlesHack").particleSystem.Play();
		ProbeHackMasterCon masterCon = GameObject.Find("ProbeHackingZoomed").GetComponent<ProbeHackMasterCon>();
		AO.MouseWaitIcon(true);
		//wait for the loading animation to finish, to begin spawning bad data
		yield return null;
		yield return new WaitForSeconds(2.0f);
    	
    	if(InputManagerRenvevik.joystickMode){
    		// This is yielded, so arrows and spawning begin only after the instruction sequence
    		// ends.
    		yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("ProbeHackJoyInst"));	
    	}
    	
		masterCon.StartArrowsMoving();
		masterCon.StartSpawning();	
			
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}

}
