/*
 * Event sequence step that swaps the dialogue questions: "diag2" and "Engage3" are activated while
 * "diag", "Engage" and "Engage2" are deactivated. This replaces the options that checkrobotstatus
 * activates.
 */
using UnityEngine;
using System.Collections;

public class spacetaperobotpanel : DefaultEventSequence{
	
	// Use this for initialization
	public spacetaperobotpanel(){
		
	}
	IEnumerator setquestions(){
		yield return null;
		AO.dialoguebox.ActivateQuestion("diag2");
		AO.dialoguebox.DeactivateQuestion("diag");
		AO.dialoguebox.ActivateQuestion("Engage3");
		AO.dialoguebox.DeactivateQuestion("Engage2");
		AO.dialoguebox.DeactivateQuestion("Engage");
	}

	override public IEnumerator SequenceEnd(){
		yield return null;
	}

}
