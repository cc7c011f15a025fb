/*
 * Calls control.stopButtonPush when this trigger touches an object on layer 9 or 10.
 */
using UnityEngine;

public class MovementCollisionDetect : MonoBehaviour {

	public directionalMasterControl control;

	void OnTriggerEnter(Collider col){
		float x = col.gameObject.layer;
		
		if(x == 9 || x == 10){
			control.stopButtonPush();
		}
	}
	
	
	
}
