/*
 * Event sequence for the elevator going down. The screen fades out, the player is warped into the
 * LaserRoom camera area, the zoom and facing are set, and the screen fades back in. The elevator
 * buttons are then set to state 2.
 */
using UnityEngine;

public class elevatorgodown : DefaultEventSequence 
{
 
	System.Collections.IEnumerator godown()
	{
		AO.Instance.FadeOut(2f);
		// The 2.5-second wait outlasts the 2-second fade, so the warp happens while the screen is
		// fully dark.
		yield return new WaitForSeconds(2.5f);
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(15423, 18 - 137));
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("LaserRoom", true);
		// One frame passes after the new camera constraints are set, before the zoom is applied.
		yield return null;
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		
		AO.Instance.Face("Bik", AO.FacingDir.Top);
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
		
		AO.SetObjectState("elevatorbuttons", 2);
		
		// reallow the player to save at this point
		SaveSystemV1.Instance.SetAllowSaving(true);		
	}
	
	/// <summary>
	/// Only waits one frame.
	/// </summary>
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
}
