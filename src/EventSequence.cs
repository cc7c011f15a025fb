/*
 * Component with three empty handlers; none of them does any work.
 */
using UnityEngine;

public class EventSequence : MonoBehaviour {
	void EventSequenceStart () {

	}
	
	void EventSequenceEnd () {
			
	}

	void TriggerMenu () {

	}

}
