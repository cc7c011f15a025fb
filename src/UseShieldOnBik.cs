/*
 * Uses the Shield item. Once the end sequence has been triggered, it plays the shield sound, runs
 * the TurnOnShield inner sequence and removes the item only after that finishes. Otherwise it runs
 * NoUseShield and the item stays.
 */
using UnityEngine;
using System.Collections;

public class UseShieldOnBik : DefaultEventSequence
{
	IEnumerator toggleshield(){
		if(ObjectstatesSETCityTwo.Instance.EndSequenceTriggered){
			AO.PlayAudioClip("Sounds/SETCityTwo/shieldon");
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("TurnOnShield"));
			Inventory.Instance.loseinv("Shield");
		}
		else{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("NoUseShield"));
		}
	}

	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit ()
	{
	}


}
