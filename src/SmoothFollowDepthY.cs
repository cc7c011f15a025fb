using UnityEngine;

public class SmoothFollowDepthY : MonoBehaviour
{
	public Transform target;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
    private Transform trans;
	
	void Start ()
	{
        trans = GetComponent<Transform>();
	}
	
	void LateUpdate ()
	{
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current Y we want
		var wantedHeight = target.position.y + height;
		
		// Smoothly interpolate from current to target height
		var currentHeight = trans.position.y;
		// Each frame closes heightDamping × deltaTime of the gap, clamped to 1. Unlike the x
		// follower, the result is not rounded.
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Pass the position back to the transform while preserving x, z
		trans.position = new Vector3(trans.position.x, currentHeight, trans.position.z);
	}
}
