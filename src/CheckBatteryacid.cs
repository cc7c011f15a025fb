/*
 * Removes leakyBattery with a narration line when nails are held and either the InteractiveTree
 * collider is off or TreeBurn's SpriteTranslator is enabled.
 */
using UnityEngine;
using System.Collections;

public class CheckBatteryacid : DefaultEventSequence {

	IEnumerator check (){
		yield return null;
		bool interacTreeDisabled = false;
		// The InteractiveTree and TreeBurn objects must exist, or the lookups fail.
		if (GameObject.Find ("InteractiveTree").collider.enabled == false) {
			interacTreeDisabled = true;
		}
		// Both branches call tossbat, so the test is an OR of the two tree conditions, each
		// combined with holding nails.
		if (interacTreeDisabled && Inventory.Instance.InventoryContains("nails")){
		yield return StartCoroutine(tossbat());
		}else if (GameObject.Find ("TreeBurn").GetComponent<SpriteTranslator>().enabled == true && Inventory.Instance.InventoryContains("nails")) {
			yield return StartCoroutine(tossbat());
		}
	}

	IEnumerator tossbat () {
		Inventory.Instance.loseinv("leakyBattery");
		yield return StartCoroutine(AO.Instance.SpeakEvent("Narration", "You toss aside the battery as it no longer contains any acid.", AO.player));
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
