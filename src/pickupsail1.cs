/*
 * Event sequence step that hides Wing1 and adds "singleSail" when none is held. If one is already
 * held, it trades that one for "sails", so the second wing picked up goes through tradeinv.
 */
using UnityEngine;
using System.Collections;

public class pickupsail1 : DefaultEventSequence{
	
	// Use this for initialization
	public pickupsail1(){

	}

	IEnumerator checksail(){
		yield return null;
		AO.TurnOffSpriteAndCollider("Wing1");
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
