/*
 * Event sequence that sets the SETRural area state to BikJunkyard once it exits; its coroutines
 * only yield a frame.
 */
using UnityEngine;
using System.Collections;

public class GotBothParts : DefaultEventSequence {


	IEnumerator switchstate()
	{
		yield return null; 
	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
	
	public override void AfterExit ()
	{
		GlobalVariablesHolder.Instance.SetSETRuralState(
			GlobalVariablesHolder.SETRuralState.BikJunkyard); 
	}
}
