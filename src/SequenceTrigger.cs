/*
 * Starts a named sequence when a collider with a matching name enters this trigger, unless a
 * sequence is already running.
 */
using UnityEngine;

public class SequenceTrigger : MonoBehaviour {
    public string SequenceName = string.Empty;
    public string characterNameToTrigger = string.Empty;
    public bool triggerOnce = true;

    void Awake() {
        if(!GetComponent<SaveGeneric>()) {
            SaveGeneric s = gameObject.AddComponent<SaveGeneric>();
            s.colliderSave = true;
        }
        collider.isTrigger = true;
    }

	void OnTriggerEnter(Collider col) {
	    if (!col.enabled)
	        return;
	    
	    //this is to support multiple character triggers
        bool triggerit = false;
        bool multiTriggers = false;
        int index = 0;
        // A comma in the name list switches to paired lists: the matched name's position picks the
        // sequence at the same position in SequenceName. For example, names "A,B" with sequences
        // "S1,S2" make collider B start S2.
        if(characterNameToTrigger.Contains(",")) {
            multiTriggers = true;
            string[] names = AO.splitStringToArray(characterNameToTrigger, ',');
            for(index=0; index<names.Length; index++) {
                if(col.name == names[index]) {
                    triggerit = true;
                    break;
                }
            }
        }
        else if(col.name == characterNameToTrigger) {
            triggerit = true;
        }
        if(triggerit) {
            // The collider is disabled even when a running sequence blocks the start below, so a
            // one-shot trigger can be used up without effect.
            if(triggerOnce) {
                collider.enabled = false;
            }
            if(!SequenceController.Instance.sequenceRunning) {
                if(!multiTriggers) {
                    SequenceController.Instance.StartSequence(SequenceName);
                }
                else {
                    SequenceController.Instance.StartSequence(AO.splitStringToArray(SequenceName, ',')[index]);
                }
            }
        }
	}
}
