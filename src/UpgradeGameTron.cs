/*
 * Event sequence that, after a frame, sets the upgradedGameTron flag that JunkyardConDecide
 * branches on.
 */
using UnityEngine;
using System.Collections;

public class UpgradeGameTron : DefaultEventSequence {


	IEnumerator setgametronupgradebool()
	{
		yield return null; 
		ObjectstatesSETRuralArea.Instance.upgradedGameTron = true; 
	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
}
