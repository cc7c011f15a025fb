/*
 * Laser trigger: when lasers are active and Bik enters, it disables its collider, stops any
 * running sequence, waits a frame and starts FailedGemHeist.
 */
using UnityEngine;
using System.Collections;

public class GemLaserDetector : MonoBehaviour {
	
	IEnumerator OnTriggerEnter(Collider col) {
		
		if (ObjectstatesSETCityOne.Instance.lasersactive && col.name == "Bik") {
			
			collider.enabled = false;
			
			if (SequenceController.Instance.sequenceRunning) {
				
				SequenceController.Instance.StopSequence();
				
			}
			
			yield return null;
			
			
			SequenceController.Instance.StartSequence("FailedGemHeist");
		}
		
		
		yield return null;
		
	}
	
}
