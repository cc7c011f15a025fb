/*
 * Same step as pickupsail1 but for Wing2. A "singleSail" is added when none is held; otherwise the
 * held one is traded for "sails".
 */
using UnityEngine;
using System.Collections;

public class pickupsail2 : DefaultEventSequence{
	
	// Use this for initialization
	public pickupsail2(){

	}

	IEnumerator pickup(){
		yield return null;
		AO.TurnOffSpriteAndCollider("Wing2");
		if(!Inventory.Instance.InventoryContains("singleSail")){
			Inventory.Instance.addinv("singleSail");
		}
		else{
			Inventory.Instance.tradeinv("singleSail","sails");
		}
	}
	override public IEnumerator SequenceEnd(){
		yield return null;
	}

}
