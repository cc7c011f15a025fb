/*
 * Event sequence that picks the next sequence from the scene state once it exits.
 */
using UnityEngine;
using System.Collections;

public class JunkyardConDecide : DefaultEventSequence {

	
	IEnumerator decide () 
	{

		yield return null; 
	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
	
	public override void AfterExit ()
	{
		
		// The checks run in order, so an enabled "TooCloseVleepTrigger" collider starts the
		// guarded sequence even if the GameTron is upgraded.
		if(GameObject.Find("TooCloseVleepTrigger").collider.enabled)
		{
			SequenceController.Instance.StartSequence("TryJunkyardControlsWhileGuarded");
		}
		else if(!ObjectstatesSETRuralArea.Instance.upgradedGameTron)
		{
			SequenceController.Instance.StartSequence("GameTronNotUpgradedControls");
		}
		else
		{
			SequenceController.Instance.StartSequence("GametronJunkyardConState2");
		}
	}
}
