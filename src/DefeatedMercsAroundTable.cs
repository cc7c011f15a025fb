/*
 * Picks Ammut's closing lines by whether the sandwich puzzle is done: unfinished gives the hungry
 * sequence, finished gives the relax one. On exit the Briberio state moves to
 * DefeatedMercsWandering.
 */
using UnityEngine;
using System.Collections;


public class DefeatedMercsAroundTable : DefaultEventSequence {	
	
	
	private IEnumerator Decide(){
		
		if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.completedSandwichPuzzle)){
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("AmmutSaysHeIsHungary"));
		} else {
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("AmmutSaysHeWantsToRelax"));
		}
		
	}
	
	public override IEnumerator SequenceEnd(){
		
		yield return null;
		
	}
	
	
	public override void AfterExit() {
		
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.DefeatedMercsWandering);
	
	}
	
	
	
}
