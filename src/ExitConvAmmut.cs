/*
 * Closes the conversation one frame later and, if Ammut is cooking, resumes the AmmutCooking side
 * sequence.
 */
using UnityEngine;
using System.Collections;


public class ExitConvAmmut : DefaultEventSequence {
	
	private IEnumerator exit(){
		yield return null;

		AO.dialoguebox.ForceEnd();
		
		if(ObjectstatesBriberio.Instance.AmmutCooking){
		SecondarSequenceRunner.Instance.RunSideSequence("AmmutCooking", false);
		}
		
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
}
