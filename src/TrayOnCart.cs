/*
 * Event sequence in which Ammut walks to the cart and sets the serving tray on it. The tray is
 * removed from the inventory, and the cart's state becomes tray alone or tray with grenade
 * depending on what was already there.
 */
using UnityEngine;

public class TrayOnCart : DefaultEventSequence 
{

	System.Collections.IEnumerator walktocart()
	{
		// The approach point depends on the cart's z. Above -67, Ammut walks to (-10429, -3) and
		// faces right; otherwise Ammut walks to (-10357, -177) and faces up.
		if(GameObject.Find("Cart").transform.position.z > -67f)
		{
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-10429f, -3f)));
			
			AO.Instance.Face("Ammut", AO.FacingDir.Right);
		}
		else
		{
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-10357f, -177f)));
			
			AO.Instance.Face("Ammut", AO.FacingDir.Top);
		}
		
		yield return null;
		
		StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
		
		// Takes away the take-back and pull-pin questions while the cart's contents change.
		AO.dialoguebox.DeactivateQuestion("takebackgonc,takebacktoncNog,takebacktoncWg,pullpin");
		
		yield return null;
		
		// A grenade already lying on the cart combines with the tray into the grenade-in-tray
		// state.
		if(ObjectstatesSETCityOne.Instance.grenadeoncartNoTray)
		{
			ObjectstatesSETCityOne.Instance.ActivateGrenadeInTrayOnCart();
		}
		else
		{
			ObjectstatesSETCityOne.Instance.ActivateTrayOnCartNOGrenade();
		}

		Inventory.Instance.loseinv("servingtray");
	}
	
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	

}
