/*
 * Cart explosion sequence: it marks the cart dead, shakes the camera, shows a 2D explosion at the
 * cart and hides the cart, and after exit picks the outcome from where the cart ended up.
 */
using UnityEngine;
using System.Collections;

public class CartExplode : DefaultEventSequence {
	
	
	IEnumerator explode () {
		
		ObjectstatesSETCityOne.Instance.cartalive=false;
		
		yield return null;
		
		StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(1.5f));
		
		AO.Play2dExplosion(GameObject.Find("Cart").transform.position,true,new Vector2(2,2));
		
		AO.TurnOffSprite("Cart");
		
		// Waits 1.6 seconds, just past the 1.5-second camera shake.
		yield return new WaitForSeconds(1.6f);
		
	}
	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	
		
	}
	
	public override void AfterExit () {
		
		Vector3 cart = GameObject.Find("Cart").transform.position;
		
		// A cart past z -102 and x -10129 reaches the guards. Otherwise, a player within 20 units
		// of the cart makes Ammut fall and opens the death menu, and any other position starts
		// FailBlowUpGuards.
		if (cart.z > -102 && cart.x > -10129) {
			
			//kill guards at bartop
			SequenceController.Instance.StartSequence("SuccessBlowUpGuards");
			
			
		}
		
		else if (Vector3.Distance(AO.player.transform.position, GameObject.Find("Cart").transform.position)  < 20) {
			
			AO.CharacterFallOver("Ammut",AO.fallDirection.right);
			
			AO.PlayAudioClip("Sounds/shortblip");
			
			StartCoroutine(waitFordeathmenu());
			
			
			
		}
		
		else {
			
			SequenceController.Instance.StartSequence("FailBlowUpGuards");
		
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// Shows the wait cursor, then opens the death menu after 2 seconds.
	/// </summary>
	IEnumerator waitFordeathmenu () {
		
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(2);
		MainMenuEx2d.Instance.deathMenu();
		
		
	}
	
}
