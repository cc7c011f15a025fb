/*
 * Scene state WindmillArea. ImplementState gives control to Bik, sets the camera limits, warps the
 * player in, starts the river particles and both mill rotations, and hides RingNearBridge.
 * ExitState reverses each of these visual changes.
 */
using UnityEngine;
using System.Collections;

public class State_BasteFarm_WindmillArea : DefaultSceneStateClass 
{
	public State_BasteFarm_WindmillArea() : base()
	{
		
	}
	
	public override void SetupState()
	{
		stateName = "WindmillArea";
        SaveSystemV1.Instance.SetAllowSaving(true);
    }
	
	public override IEnumerator ImplementState()
	{
		yield return null;
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		AO.Instance.SetNewCameraFollowConstraints(1643f, 1075f, 227f, -122f, true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(1607, -61));
		yield return null;
		AO.Instance.Face("Bik", AO.FacingDir.Left);
		GameObject.Find("WindmillRiver").particleSystem.Play();
		GameObject.Find("WindMillLargeMill").GetComponent<Rotate>().enabled = true;
		GameObject.Find("WindMillSmallMill").GetComponent<Rotate>().enabled = true;
		AO.TurnOffSprite("RingNearBridge");
	}
	
	/// <summary>
	/// Only the river, ring and mill changes are undone; control, camera limits and the player's
	/// position stay as set.
	/// </summary>
	public override void ExitState()
	{
		GameObject.Find("WindmillRiver").particleSystem.Stop();
		AO.TurnOnSprite("RingNearBridge");
		GameObject.Find("WindMillLargeMill").GetComponent<Rotate>().enabled = false;
		GameObject.Find("WindMillSmallMill").GetComponent<Rotate>().enabled = false;
	}
}
