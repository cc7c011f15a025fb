/*
 * Cleaning sequence: it turns cleaning mode on and sets a fixed move-to point on the cart. Its end
 * and exit steps then branch on the pin and cart-content flags.
 */
using UnityEngine;
using System.Collections;

public class CleanupPlates : DefaultEventSequence {
	
	
	
	IEnumerator clean () {
		
		
		
		ObjectstatesSETCityOne.Instance.cleaningModeEngaged = true;
		
		yield return null;
		
		GameObject.Find("Cart").GetComponent<Interactor>().moveToPoint = new Vector3(-10304,0,-205);
		
		
	}
	
	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
		// The camera returns to the player unless the pin is pulled with a grenade on the cart. In
		// that case the camera stays put, and AfterExit starts CartExplode.
		if (!ObjectstatesSETCityOne.Instance.pinpulled) {
			yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform,1));
		}
		
		
		
		if (ObjectstatesSETCityOne.Instance.pinpulled) {
			
			if (ObjectstatesSETCityOne.Instance.grenadeintrayoncart || ObjectstatesSETCityOne.Instance.grenadeoncartNoTray) {
	
				yield break;
				
			}
			
			yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform,1));
			
			
		}
		
		
	}
	
	
	
	public override void AfterExit () {
		
		
		// With no pin pulled, nothing follows. A pulled pin without a grenade on the cart starts
		// ExitPinPulledTakeGrenade.
		if (ObjectstatesSETCityOne.Instance.pinpulled) {
			
			if (ObjectstatesSETCityOne.Instance.grenadeintrayoncart || ObjectstatesSETCityOne.Instance.grenadeoncartNoTray) {
				
				SequenceController.Instance.StartSequence("CartExplode");
				
			}
			
			else {
				
				SequenceController.Instance.StartSequence("ExitPinPulledTakeGrenade");
				
			}
			
			
		}
		
		
		
		
	}
	
	
}
