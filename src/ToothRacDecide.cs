/*
 * Once the sequence exits, picks the raccoon outcome from where the player stands.
 */
using UnityEngine;
using System.Collections;

public class ToothRacDecide : DefaultEventSequence {
	
	
	private IEnumerator 
		
		decide()
	{
		yield return null;
	}
	
	
	
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	public override void AfterExit ()
	{
		
		Vector3 pos = AO.player.transform.position;
		
		// All bounds are strict: a player at x -400, z -200 passes, while x -304 or z -174 gets
		// the negative sequence.
		if(pos.z < -174 && pos.x > -493 && pos.x < -304)
		{
			SequenceController.Instance.StartSequence("toothbrushRaccoon");
		}
		else
		{
			SequenceController.Instance.StartSequence("ToothRaccoonNeg");
		}
	}
	
	
	
	
}
