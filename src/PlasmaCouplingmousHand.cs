/*
 * Only while the power is off, adds the plasma coupling to the inventory, disables its sprite
 * translator and box collider so it cannot be clicked again, and waits for the part-collected
 * routine; with power on, it only waits a frame.
 */
using UnityEngine;
using System.Collections;

public class PlasmaCouplingmousHand : DefaultEventSequence {
	
	IEnumerator Decide()
	{
		if (!ObjectstatesUFOInternal.Instance.powerOn) {
		AO.inventory.addinv("PlasmaCoupling");
		GameObject coupling =  GameObject.Find("PlasmaCoupling");
		coupling.GetComponent<SpriteTranslator>().enabled = false;
		coupling.GetComponent<BoxCollider>().enabled = false;
		yield return StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().GotPart("PlasmaCoupling"));
		}
		yield return null;
					
	}

}
