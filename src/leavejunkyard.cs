/*
 * Event sequence that sets the area state to BikSearching and waits until scene-state loading
 * ends, then two seconds more; its exit does nothing.
 */
using UnityEngine;
using System.Collections;

public class leavejunkyard : DefaultEventSequence {


	IEnumerator changestate()
	{
		GlobalVariablesHolder.Instance.SetSETRuralState(GlobalVariablesHolder.SETRuralState.BikSearching);
		while(SceneStatesController.stateLoading)
		{
			yield return null; 
		}
		yield return new WaitForSeconds(2f);
	}
	
	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
	
	public override void AfterExit ()
	{
	}
}
