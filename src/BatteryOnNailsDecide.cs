/*
 * Event-sequence step for using the battery on the nails. It waits one frame, then picks an inner
 * sequence. If nails are already in the inventory, it runs alreadyhavenails. If they are not and
 * the NailsOnBoat sprite translator is enabled, it runs AlreadyUsedNails. Otherwise it grants the
 * nails and runs BatteryNailsSuccess.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using Elixis;

public class BatteryOnNailsDecide : DefaultEventSequence 
{
	IEnumerator decide()
	{
		yield return null;
		
		//if inventory does not contain nails
		if(!Inventory.Instance.InventoryContains("nails"))
		{
			//if nails are gone from the boat
			if(GameObject.Find("NailsOnBoat").GetComponent<SpriteTranslator>().enabled)
			{
				yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("AlreadyUsedNails"));
			}
			//we can get nails...
			else
			{
				// The flag is set before the success sequence runs; ObjectstatesBasteFarm saves
				// and restores it.
				ObjectstatesBasteFarm.Instance.havenails=true;
				yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("BatteryNailsSuccess"));					
			
			
				// After success, all four NailBush interactors in HillArea switch on
				// overrideMoveToPoint.
				Transform hillarea = GameObject.Find("HillArea").transform;
				hillarea.Find("NailBush").GetComponent<Interactor>().overrideMoveToPoint=true;
				hillarea.Find("NailBush2").GetComponent<Interactor>().overrideMoveToPoint=true;
				hillarea.Find("NailBush3").GetComponent<Interactor>().overrideMoveToPoint=true;
				hillarea.Find("NailBush4").GetComponent<Interactor>().overrideMoveToPoint=true;
			}
		}
		//We already have the nails message
		else
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("alreadyhavenails"));
		}
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	
}
