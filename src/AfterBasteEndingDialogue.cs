/*
 * Fades the screen out over 3 seconds, waiting 3.1 seconds so the fade finishes, then on exit
 * starts the JumpToCredits sequence.
 */
using UnityEngine;
using System.Collections;

public class AfterBasteEndingDialogue : DefaultEventSequence {
	
	IEnumerator end(){
		AO.Instance.FadeOut(3f);
		yield return new WaitForSeconds(3.1f);
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	public override void AfterExit(){
		SequenceController.Instance.StartSequence("JumpToCredits");
	}
}
