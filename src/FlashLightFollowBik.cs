/*
 * Each physics step, places this object at the target's x and z plus the offsets while keeping its
 * own y. targetObj must be set before this runs.
 */
using UnityEngine;

public class FlashLightFollowBik : MonoBehaviour {
	public Transform targetObj;
	public float xOffSet;
	public float zOffSet;
	
	void FixedUpdate () {
        transform.position = new Vector3(targetObj.position.x + xOffSet, transform.position.y, targetObj.position.z + zOffSet);
	}
	
	void SetTarget(Transform target)
	{
		targetObj = target;
	}
}
