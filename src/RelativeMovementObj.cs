/*
 * Each physics step pushes this rigidbody along world Y with a force equal to the controller's
 * forward speed.
 */
using UnityEngine;

public class RelativeMovementObj : MonoBehaviour 
{
	private float horizontalMoveSpeed;
	private float verticalSpeed;
	private float fwdBkwdSpeed;
	
	void FixedUpdate () 
	{		
		verticalSpeed = RelativeMovementController.Instance.FwdVelocity;
		
		rigidbody.AddForce(new Vector3(horizontalMoveSpeed, verticalSpeed, fwdBkwdSpeed));
	}
}
