/*
 * Adds the comic book, overrides the active object's move-to point, and records tent state 2 both
 * in the shared states and on that object's Interactor.
 */
using UnityEngine;
using System.Collections;

public class TentHand : DefaultEventSequence {


	private IEnumerator one()
	{
							
		AO.inventory.addinv("comicbook");
		InteractionDialogue.activeObject.GetComponent<Interactor>().overrideMoveToPoint = true;
		
		Objectstates.Instance.tentstate = 2;
		InteractionDialogue.activeObject.GetComponent<Interactor>().objectState = 2;

		yield return null;
	}




}
