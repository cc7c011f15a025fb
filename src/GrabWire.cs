/*
 * Drags a wire end under the 2D camera. A press sets clicked and a release clears it; while
 * clicked, each frame eases the object toward the mouse, provided the mouse stays within range of
 * the parent.
 */
using UnityEngine;

public class GrabWire : MonoBehaviour {
	
	public bool clicked=false;
	private Camera cam;
	private Vector3 screenpoint;
	private Transform trans;
	private float distance;
	// Use this for initialization
	void Start () {
		trans=GetComponent<Transform>();
		cam=GameObject.Find("Camera2d").camera;
		screenpoint=cam.WorldToScreenPoint(new Vector3(trans.position.x,trans.position.y,(trans.position.z)));
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 newscreenposition=cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenpoint.z));
		distance=Vector3.Distance(trans.parent.position,newscreenposition);
		if(distance<56.208f && clicked){
			// With a Time.deltaTime of 0.016, the object covers about 16% of the remaining gap per
			// frame.
			trans.position=Vector3.Lerp(trans.position,newscreenposition,Time.deltaTime*10);
		}
	}
	
	void OnInputDown(){
		clicked=true;
	}
	
	void OnInputExit(){
		clicked=true;
	}
	
	void OnInputUp(){
		clicked=false;
	}
}
