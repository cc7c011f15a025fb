/*
 * On Awake, parents the object under Pointer at local (0, 0, 134) with no rotation. Hide shifts it
 * 4000 units on local x, and Show restores the start position.
 */
using UnityEngine;

public class ZoomedViewObjectsDefaultSetup : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		transform.parent = GameObject.Find("Pointer").transform;
		transform.localPosition = new Vector3(0,0,134);
		transform.localEulerAngles = Vector3.zero;
	}
	
	public void Hide()
	{
		transform.localPosition += new Vector3(4000,0,0);
	}
	
	public void Show()
	{
		transform.localPosition = new Vector3(0,0,134);
	}
	
}
