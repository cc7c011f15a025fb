/*
 * Each frame after Update, sets this object's world y from its vertical viewport position in the
 * AO.camera2d camera, passed through AO.ConvertScale. Objects off screen are skipped, so their
 * height stays as last set.
 */
using UnityEngine;

public class Baseline : MonoBehaviour {

	private Transform trans;
	private Camera cam;
	public float temp1 = 0;
	private Vector3 onScreen;
	private bool hasRender;
	private Renderer rend;

	void Start ()
	{
		cam = AO.camera2d;
		trans = transform;
		if (GetComponent<Renderer>()) {
			hasRender = true;
			rend = renderer;
		}
	}
	
	void LateUpdate ()
	{
		UpdatePosition();
	}

	void UpdatePosition () {
		if (hasRender) {
			// Renderer.isVisible is true when any camera sees the renderer, the editor's scene
			// view included.
			if (!rend.isVisible) {
				return;
			}
		}
		else {
			onScreen = cam.WorldToViewportPoint(trans.position);
			// Viewport coordinates run from 0 to 1 across the view, so the 0.1 margin still places
			// objects just past an edge.
			if (onScreen.y < -0.1f || onScreen.y > 1.1f || onScreen.x < -0.1f || onScreen.x > 1.1f) {
				return;
			}
		}

		Vector3 pos = cam.WorldToViewportPoint(trans.position);
		temp1 = AO.ConvertScale(pos.y, 0f,1f,5f,0f);
		trans.position = new Vector3(trans.position.x, temp1, trans.position.z);
	}


}
