/*
 * On exit, has Ammut fire the blaster at the alien walker. This happens only when HidingControl
 * reports the player alive and the firedAtAmmut flag is false.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class BlasterAlienWalker : DefaultEventSequence {
	
	IEnumerator useblaster(){
		yield return null;
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit(){
		if(!AO.player.GetComponent<HidingControl>().playerDead && !ObjectstatesUFOInternal.Instance.firedAtAmmut){
			GameObject walker = GameObject.Find("AlienWalker");
			// The shot is started on AO.Instance rather than on this component, so its coroutine
			// belongs to that object.
			AO.Instance.StartCoroutine(AO.player.GetComponent<AmmutFireBlaster>().fire(walker,walker.tag));
		}
	}
}
