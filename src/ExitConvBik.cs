/*
 * After one frame, starts the BikUsingComputer side sequence when the state is
 * DefeatedMercsWandering, then forces the dialogue closed.
 */
using UnityEngine;
using System.Collections;


public class ExitConvBik : DefaultEventSequence {	
	
	public IEnumerator exit(){
		
		yield return null;
		
		if(GlobalVariablesHolder.Instance.CurrentLateroursState==GlobalVariablesHolder.BriberioState.DefeatedMercsWandering){
			
		SecondarSequenceRunner.Instance.RunSideSequence("BikUsingComputer", false);
		}
		
		AO.dialoguebox.ForceEnd();
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
}
