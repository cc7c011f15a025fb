using UnityEngine;

/// <summary>
/// Follows the target from behind or in front, with the look-at optionally smoothed.
/// </summary>
public class ShipCameraFollow : MonoBehaviour 
{
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 3.0f;
	// the height we want the camera to be above the target
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public bool followBehind = true;
	public float rotationDamping = 10.0f;
	
	public bool LookAtEnable = true;
	
	private Transform trans;
	
	void Start()
	{
		trans = transform;
	}
	
	void FixedUpdate () 
	{
		Vector3 wantedPosition;
		if(followBehind )
		wantedPosition = target.TransformPoint(0, height, -distance);
		else
			wantedPosition = target.TransformPoint(0, height, distance);
		
		// The lerp factor is deltaTime×damping; at 0.02 s and 5 it covers 10% of the gap per step.
		trans.position = Vector3.Lerp (trans.position, wantedPosition, Time.deltaTime * damping);
		
		if (LookAtEnable)
		{
			if (smoothRotation) 
			{
				Quaternion wantedRotation = Quaternion.LookRotation(target.position - trans.position, target.up);
				trans.rotation = Quaternion.Slerp (trans.rotation, wantedRotation, Time.deltaTime * rotationDamping);
			}
			
			else 
			{
				trans.LookAt (target, target.up);
			}
		}
	}
}
