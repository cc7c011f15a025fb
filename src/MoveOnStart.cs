/*
 * In Awake, places the object at moveTo relative to its parent.
 */
using UnityEngine;

public class MoveOnStart : MonoBehaviour {

	public Vector3 moveTo;
	void Awake () {
		transform.localPosition = moveTo;
	}
}
