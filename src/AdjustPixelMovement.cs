/*
 * Snaps the object's x and z position to whole units every LateUpdate, leaving y untouched.
 */
using UnityEngine;

public class AdjustPixelMovement : MonoBehaviour {
	Transform trans;
	
	
	void Start () {
		trans = transform;
	}
	
	void LateUpdate () {
		float hRounded = Mathf.Round(trans.position.x);
		float vRounded = Mathf.Round(trans.position.z);
		trans.position = new Vector3(hRounded, trans.position.y , vRounded);
	}
}
