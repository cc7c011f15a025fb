/*
 * Event sequence that brings the cart back. It warps the cart into place and faces it right, sets
 * its interaction point, shows it, clears cleaning mode, marks the cart as alive and allows saving
 * again.
 */
using UnityEngine;

public class cartcomesback : DefaultEventSequence 
{

	System.Collections.IEnumerator back()
	{
		yield return null;
		
		// The target is (-10389, -1).
		AO.WarpMoveGlobalAICharacter("Cart", new Vector2(-10389, 59 - 60));		
		
		yield return null;
		
		AO.Instance.Face("Cart", AO.FacingDir.Right);
		
		// The interaction point is at x -10439, 50 units left of the cart's warp x.
		GameObject.Find("Cart").GetComponent<Interactor>().moveToPoint = new Vector3(-10389 - 50, 0, 9);
		
		AO.TurnOnSprite("Cart");
		
		ObjectstatesSETCityOne.Instance.cleaningModeEngaged = false;
		
		ObjectstatesSETCityOne.Instance.cartalive = true;			
		
		// reallow the player to save at this point
		SaveSystemV1.Instance.SetAllowSaving(true);			
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
}
