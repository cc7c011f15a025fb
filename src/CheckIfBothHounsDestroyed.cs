/*
 * Counts calls to check. On the second call, if Houn2 has not fired, the running sequence stops
 * and DefeatedBothHouns starts.
 */
using UnityEngine;
using System.Collections;

public class CheckIfBothHounsDestroyed : DefaultEventSequence {	
	
	private int destroyed;
	
	public IEnumerator check(){
		
		destroyed++;
		
		yield return null;
		
		// Equality only, so a third call does nothing.
		if(destroyed==2){
			
			GameObject houn2=GameObject.Find("Houn2");
			
			if(!houn2.GetComponent<FireBlasterTimer>().fired){
				
				SequenceController.Instance.StopSequence();
				
				SequenceController.Instance.StartSequence("DefeatedBothHouns");
			}
			
		}
		
		
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	
	public override void AfterExit() {
		
	}
	
}
