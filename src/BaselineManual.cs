/*
 * Sets this object's height from its screen y in the Camera2d camera: the bottom edge gives 5, the
 * top 0, and halfway 2.5.
 */
using UnityEngine;

public class BaselineManual : MonoBehaviour {
	private float temp1;
	private Transform trans;
	private Camera cam;

	void Start () {
		cam = GameObject.Find("Camera2d").camera;
		trans = GetComponent<Transform>();
	}
	
	void UpdateBaseline () {
		Vector3 pos = cam.WorldToScreenPoint(trans.position);
		temp1 = pos.y/Screen.height*5f;
		trans.position = new Vector3(trans.position.x, 5f-temp1, trans.position.z);
	}
}
