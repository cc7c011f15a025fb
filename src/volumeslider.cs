/*
 * Lets a slider knob be dragged sideways to set NoiseMaker's volume. It listens to Gesture drag
 * events only while enabled.
 */
using UnityEngine;

public class volumeslider : MonoBehaviour {
	private Transform trans;
	private Camera cam;
	public float volume=0.86f;
	private float lockposy;
	private GameObject noisemaker;
	private bool draggringobj      = false;
	public float slidervalue;
	public Vector3 tempnum;

	void OnEnable() {
		// Register delegates
		Gesture.onDraggingStartE    += OnDraggingStart;
		Gesture.onDraggingE         += OnDragging;
		Gesture.onDraggingEndE      += OnDraggingEnd;
	}

	void OnDisable() {
		// Un-Register delegates
		Gesture.onDraggingStartE    -= OnDraggingStart;
		Gesture.onDraggingE         -= OnDragging;
		Gesture.onDraggingEndE      -= OnDraggingEnd;
	}
	
	void Start () {
		noisemaker = GameObject.Find("NoiseMaker");
		cam=GameObject.Find("Pointer").camera;
		lockposy =transform.localPosition.y;
		trans=transform.GetComponent<Transform>();
	}
	
	private void OnDraggingStart(DragInfo dragInfo) {		
		tempnum = cam.WorldToScreenPoint(transform.position);
		Ray ray = cam.ScreenPointToRay(dragInfo.pos);
		RaycastHit hit;
		
		// Dragging starts only when the ray from the Pointer camera hits an object that has this
		// knob's name.
		if(Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.transform.name == name) {
				draggringobj = true;
				Obj1ToCursor(dragInfo);
		}
	}
	
	private void OnDragging(DragInfo dragInfo) {
		if(draggringobj) {
			Obj1ToCursor(dragInfo);
		}
	}
	
	private void OnDraggingEnd(DragInfo dragInfo) {
		draggringobj = false;
	}
	
	private void Obj1ToCursor(DragInfo dragInfo) {
		// The knob follows the pointer's screen x but keeps the screen y and depth it had at drag
		// start. It is then clamped to local x from -59.9 to -3.5.
		trans.position=cam.ScreenToWorldPoint(new Vector3(dragInfo.pos.x, tempnum.y, tempnum.z));
		if(trans.localPosition.x>-3.5f){trans.localPosition=new Vector3(-3.5f, trans.localPosition.y, trans.localPosition.z);}
		if(trans.localPosition.x<-59.9f){trans.localPosition=new Vector3(-59.9f, trans.localPosition.y, trans.localPosition.z);}
		slidervalue=trans.localPosition.x;
	
		// Maps that range to 0..1: -59.9 gives 0, -3.5 gives 1, and -31.7 gives 28.2/56.4 = 0.5.
		volume=(((slidervalue-(-59.9f))/56.4f)*(1-0));
		noisemaker.GetComponent<NoiseMaker>().changevolume(volume);
	}
	
	void Update(){
		// Pins local y every frame to the value it had at start.
		trans.localPosition=new Vector3(trans.localPosition.x, lockposy, trans.localPosition.z);
	}
}
