/*
 * Tracks which listed object is inside this trigger. Entering or staying sets objectInTarget when
 * the collider's object is in canTouch. Any exit clears it, including an exit by an unlisted
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectDetectionCollider : MonoBehaviour {

	public GameObject objectInTarget;
	
	public List<GameObject> canTouch = new List<GameObject>();
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(canTouch.Contains(col.gameObject)){
			objectInTarget = col.gameObject;
		}
	}
	
	void OnTriggerStay(Collider col){
		if(canTouch.Contains(col.gameObject)){
			objectInTarget = col.gameObject;
		}
	}
	
	void OnTriggerExit(Collider col){
		objectInTarget = null;
	}
	
	
	
}
