using UnityEngine;

public class SmoothFollowDepthX : MonoBehaviour
{
	public Transform target;
	public float width = 5.0f;
	public float widthDamping = 2.0f;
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
		
		// Calculate the current X we want
		var wantedX = target.position.x + width;
		
		// Smoothly interpolate from current to target X
		var currentX = trans.position.x;
		// t = damping × deltaTime closes that fraction of the gap each frame. For example, 2 ×
		// 0.02 s moves 4% of the way. Mathf.Lerp clamps t to 1, so a frame of 0.5 s or longer
		// snaps straight to the target. x is rounded to whole units afterwards.
		currentX = Mathf.Lerp(currentX, wantedX, widthDamping * Time.deltaTime);
		
		// Pass the position back to the transform while preserving y, z
		trans.position = new Vector3(Mathf.Round(currentX), trans.position.y, trans.position.z);
	}
}
