using UnityEngine;

public class SmoothFollowDepthz : MonoBehaviour
{
	public Transform target;
	public float depth = 5.0f;
	public float depthDamping = 2.0f;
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
		
		// Calculate the current Z we want
		float wantedDepth = target.position.z + depth;
		
		// Smoothly interpolate from current to target depth
		float currentDepth = trans.position.z;
		// Each frame closes depthDamping × deltaTime of the gap, clamped to 1. For example, 2 ×
		// 0.05 s covers 10% of the remaining depth.
		currentDepth = Mathf.Lerp(currentDepth, wantedDepth, depthDamping * Time.deltaTime);
		
		// Pass the position back to the transform while preserving x, y
		trans.position = new Vector3(trans.position.x, trans.position.y, currentDepth);
	}
}
