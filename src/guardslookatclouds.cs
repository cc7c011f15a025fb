/*
 * Event sequence whose closeDialogue step force-ends the dialogue and turns Guard1 and Guard2 to
 * face right. After exit, a 10-second countdown keeps saving disabled, then turns both guards left
 * and allows saving again.
 */
using UnityEngine;
using System.Collections;

public class guardslookatclouds : DefaultEventSequence{
	
	// Use this for initialization
	public guardslookatclouds(){
		
	}

	IEnumerator closeDialogue(){
		yield return null;
		AO.dialoguebox.ForceEnd();
		AO.MouseWaitIcon(true);
		AO.Instance.Face("Guard1",AO.FacingDir.Right);
		AO.Instance.Face("Guard2",AO.FacingDir.Right);
	}

	override public IEnumerator SequenceEnd(){
		yield return null;
	}

	override public void AfterExit(){
		StartCoroutine(CountDown());
	}

	IEnumerator CountDown(){
		SaveSystemV1.Instance.SetAllowSaving(false);
		yield return new WaitForSeconds(10);
		AO.Instance.Face("Guard1",AO.FacingDir.Left);
		AO.Instance.Face("Guard2",AO.FacingDir.Left);
		SaveSystemV1.Instance.SetAllowSaving(true);
	}
}
