/*
 * Trigger that, the first time Ammut enters, starts ShipShake2SpillBucket and then disables its
 * own collider.
 */
using UnityEngine;

public class EnginRoomShakeCam : MonoBehaviour {

	
	bool triggered;
	
	void OnTriggerEnter(Collider col) {
		
		if (col.gameObject.name == "Ammut" && !triggered) {
			
			triggered = true;
			
			SequenceController.Instance.StartSequence("ShipShake2SpillBucket");
			
			collider.enabled = false;
			
		}
		
	}
	
}
