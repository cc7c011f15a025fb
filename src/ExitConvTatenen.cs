/*
 * After one frame, forces the dialogue closed. It then starts TatenenEngines if Tatenen is working
 * the engines, and TatenenUsingComputer when the state is DefeatedMercsWandering; both can run.
 */
using UnityEngine;
using System.Collections;


public class ExitConvTatenen : DefaultEventSequence {	
	
	private IEnumerator exit(){
		yield return null;
		
		AO.dialoguebox.ForceEnd();
		

			if(ObjectstatesBriberio.Instance.TatenenWorkingEngines){
				
				SecondarSequenceRunner.Instance.RunSideSequence("TatenenEngines", false);
				}
			
		if(GlobalVariablesHolder.Instance.CurrentLateroursState==GlobalVariablesHolder.BriberioState.DefeatedMercsWandering){
			SecondarSequenceRunner.Instance.RunSideSequence("TatenenUsingComputer", false);
		}
		
		
		
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
}
