/*
 * Scene state LookingOverLedge. After a frame it gives control to Bik, sets the camera limits and
 * snaps the camera to BikLedgeFollowPoint. It turns UFO_Alien to face up and, one frame later,
 * aligns the StepBack button.
 */
using UnityEngine;
using System.Collections;

public class State_BasteFarm_LookingOverLedge : DefaultSceneStateClass 
{
	public State_BasteFarm_LookingOverLedge() : base()
	{
		
	}
	
	public override void SetupState()
	{
		stateName = "LookingOverLedge";
        SaveSystemV1.Instance.SetAllowSaving(true);
		
	}
	
	public override IEnumerator ImplementState()
	{
		yield return null;	
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		AO.Instance.SetNewCameraFollowConstraints(-6807f, -7753f, 531f, -124f, true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("BikLedgeFollowPoint").transform, 0));
		
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		AO.Instance.Face("UFO_Alien", AO.FacingDir.Top);
		yield return null;
		GameObject.Find("StepBack").GetComponent<TextButtonBase>().Align();
	}
}
