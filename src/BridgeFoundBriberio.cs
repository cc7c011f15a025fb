/*
 * Makes the bridge consoles blink for the length of the sequence, and loads the SETCityTwo level
 * after exit.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BridgeFoundBriberio : DefaultEventSequence {
	
	GameObject[] lights;
	
	public override void SequencePreload(){
		// The array is cached so SequenceEnd disables the same lights that were enabled here.
		// SequencePreload must therefore run before SequenceEnd.
		lights = GameObject.FindGameObjectsWithTag("blinkingLight");
		foreach(GameObject obj in lights){
			obj.GetComponent<BlinkingConsoles>().enabled = true;
		}
	}
	
	IEnumerator action(){
		yield return null;
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
		foreach(GameObject light in lights){
			light.GetComponent<BlinkingConsoles>().enabled = false;
		}
	}
	
	public override void AfterExit(){
		AO.LoadNewLevel("SETCityTwo");
	}
}
