/*
 * After the cart moves, picks the next sequence from what is on the cart, whether the pin is
 * pulled, and where the cart stands on z, with -50 as the dividing line.
 */
using UnityEngine;
using System.Collections;

public class CartMoves : DefaultEventSequence {
	
	IEnumerator decide () {
		
		
		yield return null;
	}

	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
		
	}
	
	public override void AfterExit () {
		
		// Grenade in the tray: a pulled pin with the cart before z -50 blows up early, and past it
		// succeeds; an unpulled pin delivers the grenade unarmed. A pulled pin with the cart
		// exactly at z -50 matches no branch and starts nothing.
		if (ObjectstatesSETCityOne.Instance.grenadeintrayoncart) {
			
		if (GameObject.Find("Cart").transform.position.z > -50 && ObjectstatesSETCityOne.Instance.pinpulled) {
			
			SequenceController.Instance.StartSequence("GrenadeBlowUpEarly");
			
			
		}
		
		else if (GameObject.Find("Cart").transform.position.z < -50 && ObjectstatesSETCityOne.Instance.pinpulled) {
			
			SequenceController.Instance.StartSequence("SuccessGrenade");
		}
		
		else if (!ObjectstatesSETCityOne.Instance.pinpulled) {
			
			SequenceController.Instance.StartSequence("DeliverGrenadeInTrayNoPinPull");
			
			
		}
			
		}
		
		else if (ObjectstatesSETCityOne.Instance.grenadeoncartNoTray) {
			
			if (GameObject.Find("Cart").transform.position.z > -50 && ObjectstatesSETCityOne.Instance.pinpulled) {
			
			SequenceController.Instance.StartSequence("GrenadeBlowUpEarly");
			
			
		}
		
		else {
			
			SequenceController.Instance.StartSequence("GuardsSeeGrenade");
			
		}
			
		}
		
		else if (ObjectstatesSETCityOne.Instance.pinpulled) {
			
			SequenceController.Instance.StartSequence("ExitPinPulledTakeGrenade");
			
		}
		
		else {
			
			SequenceController.Instance.StartSequence("DeliverLunchNoGrenade");
		}
		
		
	}
	
}
