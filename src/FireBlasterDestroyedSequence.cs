/*
 * Stores a sequence name and, when DestroyFromBlaster runs, starts that sequence unless the name
 * is empty or "none".
 */
using UnityEngine;

public class FireBlasterDestroyedSequence : MonoBehaviour {
	public string SequenceToStart = string.Empty;
	
	void DestroyFromBlaster() {
		if (this.SequenceToStart != string.Empty && this.SequenceToStart != "none") {
			SequenceController.Instance.StartSequence(this.SequenceToStart);
		}
	}
}
