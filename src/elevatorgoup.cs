/*
 * Event sequence for the elevator going up. It mirrors elevatorgodown, moving to the ThugRoom area
 * with the camera limit on. It also stops the laser sound over 2 seconds, matches the clipping
 * planes to the camera limits and sets the elevator buttons to state 1.
 */
using UnityEngine;

public class elevatorgoup : DefaultEventSequence 
{
 
	System.Collections.IEnumerator goup()
	{
		AO.Instance.FadeOut(2f);
		// The warp happens after the 2-second fade has completed.
		yield return new WaitForSeconds(2.5f);
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(12847, 32-125));
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("ThugRoom", true);

		yield return null;
		
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		AO.Instance.EnableCameraLimit();
		
		AO.StopRepeatingSound("lasersmovingsound", 2f);
		// Runs after the new camera constraints and the frame wait, so the clipping planes use the
		// ThugRoom limits.
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
		
		AO.SetObjectState("elevatorbuttons", 1);
		
		// Holding the gem moves the bar customer to state 4.
		if(Inventory.Instance.InventoryContains("gem"))
		{
			AO.SetObjectState("BarCustomer", 4);
		}
		
		// reallow the player to save at this point
		SaveSystemV1.Instance.SetAllowSaving(true);		
		
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
}
