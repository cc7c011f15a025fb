/*
 * After exit, starts SecRoomCleared only when both guardScaredByScrate and waterMainBroke are
 * true.
 */
using UnityEngine;
using System.Collections;

public class CheckIfSecurityRoomClear : DefaultEventSequence {
	IEnumerator check(){
		yield return null;
	}

	public override IEnumerator SequenceEnd (){
		yield return null;
	}

	public override void AfterExit (){
		if(ObjectstatesSETCityTwo.Instance.guardScaredByScrate&&ObjectstatesSETCityTwo.Instance.waterMainBroke){
			SequenceController.Instance.StartSequence("SecRoomCleared");

		}
	}
}
