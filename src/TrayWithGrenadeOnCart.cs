/*
 * Event sequence in which Ammut walks to the cart and puts down the tray holding the grenade,
 * removing it from the inventory and setting the cart's grenade-in-tray state.
 */
using UnityEngine;

public class TrayWithGrenadeOnCart : DefaultEventSequence 
{

	System.Collections.IEnumerator walktocart()
	{
		// Uses the same rule as TrayOnCart: for a cart z above -67, Ammut approaches from (-10429,
		// -3); otherwise from (-10357, -177).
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
		
		// The interaction animation is not awaited, so the item change happens at once.
		StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));

		Inventory.Instance.loseinv("servingtrayWithGrenade");
		
		ObjectstatesSETCityOne.Instance.ActivateGrenadeInTrayOnCart();
	}
	
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	

}
