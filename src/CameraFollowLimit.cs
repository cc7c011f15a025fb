/*
 * Stores four camera bounds, given to the constructor or set as serialized fields.
 */
using UnityEngine;

[System.Serializable]
public class CameraFollowLimit 
{
	public float RightMax;
	public float LeftMax;
	public float TopMax;
	public float BottomMax;
	
	public CameraFollowLimit(float RMax, float LMax, float TMax, float BMax)
	{
		this.RightMax = RMax;
		this.LeftMax = LMax;
		this.TopMax = TMax;
		this.BottomMax = BMax;
	}
	
	public void SetNewCamLimits()
	{
		// Passes the bounds to AO.Instance as the new follow constraints, in right, left, top,
		// bottom order.
		AO.Instance.SetNewCameraFollowConstraints(RightMax,LeftMax,TopMax,BottomMax,true);
	}
} 
