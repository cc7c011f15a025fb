/*
 * Chooses which inner dog sequence to run from the numeric dog state and whether the inventory
 * holds the woodpiece or the marshmallow stick, then waits for that inner sequence to finish.
 */
using UnityEngine;
using System.Collections;

public class Hex_MouseTalk : DefaultEventSequence {


	private IEnumerator 
		
		TalkToHex()
	{
		// States above 3 with either item go straight to "dogtalk", so the later checks for 4 and
		// 5 only see a player holding neither item.
		if(Objectstates.Instance.dog == 1 || 
		   (Objectstates.Instance.dog > 3 && (AO.inventory.InventoryContains("woodpiece")
		                                  	|| AO.inventory.InventoryContains("MarshmallowStick"))))
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("dogtalk"));
		}
		
		else if(Objectstates.Instance.dog == 3 || 
		        (Objectstates.Instance.dog == 5 && !AO.inventory.InventoryContains("woodpiece")))
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("dogtalk"));
		}
		
		else if(Objectstates.Instance.dog == 2)
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("dogfollow"));
		}
		
		else if(Objectstates.Instance.dog == 4)
		{
			if(!AO.inventory.InventoryContains("woodpiece")
			   || !AO.inventory.InventoryContains("MarshmallowStick"))
			{
				yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("doggetstick"));
			}
		}
	}
}
