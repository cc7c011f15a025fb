/*
 * Event sequence that walks Ammut toward the corpse after exit. It starts "SearchDeadSET" only if
 * Ammut stops within 50 units of "DeadSETOnRoad" while no sequence is running.
 */
using UnityEngine;
using System.Collections;

public class TrySearchCorpse : DefaultEventSequence {


	IEnumerator checkDistance () 
	{
		yield return null; 
	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
	
	public override void AfterExit ()
	{
		StartCoroutine(WalkToBody()); 
	}
	
	IEnumerator WalkToBody()
	{
		AO.Instance.AIWalkToPointNoYield(new Vector2(-5261f,204f)); 
		yield return null; 
		yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Ammut")); 
		// The distance is measured in 3D, so height counts too.
		float distance = Vector3.Distance(AO.player.transform.position, GameObject.Find("DeadSETOnRoad").transform.position);
		if(distance<50f&& !SequenceController.Instance.sequenceRunning)
		{
			SequenceController.Instance.StartSequence("SearchDeadSET");
		}
	}
}
