/*
 * Adds the infusers to the inventory, waits for the part-collected routine, sets the active
 * object's state to 3, then pauses two seconds.
 */
using UnityEngine;
using System.Collections;

public class StorageUnit1mouseHandState2 : DefaultEventSequence {
	
	IEnumerator CollectPart ()
	{
		AO.inventory.addinv("infusers");
		yield return StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().GotPart("infusers"));		
		InteractionDialogue.activeObject.GetComponent<Interactor>().objectState = 3;	
		yield return new WaitForSeconds(2);
		yield return null;
	}
}
