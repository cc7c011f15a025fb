/*
 * Starts EndActionSequence once, passing this object's name as roomName; the static flag is shared
 * by every instance and is reset in each Start.
 */
using UnityEngine;

public class EndActionSequenceTrigger1 : MonoBehaviour {
	static bool triggeredEndActionSequence = false;
	void Start () {
		triggeredEndActionSequence = false;
	}

	void OnTriggerEnter (Collider obj) {
		if (obj.tag == "Player" && !triggeredEndActionSequence) {
			triggeredEndActionSequence = true;
			EndActionSequence.roomName = name;
			SequenceController.Instance.StartSequence("EndActionSequence");
		}
	}
}
