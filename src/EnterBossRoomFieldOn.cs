/*
 * Sets the vent exit to state 2 and allows entry to BossRoom; the end step waits one frame.
 */
using UnityEngine;
using System.Collections;

public class EnterBossRoomFieldOn : DefaultEventSequence {
	
	IEnumerator allowenterroom () {
		yield return null;
		AO.SetObjectState("VentExitToBossRoom",2);
		ObjectstatesSETCityTwo.Instance.AllowEnterRoom("BossRoom");
	}
	public override IEnumerator SequenceEnd (){
				yield return null;
	}
}
