/*
 * Each frame resets world rotation to -180 degrees yaw, overriding any parent rotation.
 */
using UnityEngine;

public class RotateMountPointsAuto : MonoBehaviour 
{
	private Transform trans;
	
	private void Start()
	{
		trans = transform;
	}
	
	private void Update ()
	{
		trans.eulerAngles = new Vector3(0, -180, 0);
	}
}
