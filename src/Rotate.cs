/*
 * Spins its object each physics step by axis times speed in degrees per second, or spins any given
 * transform once per call from a coroutine.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	
	public Vector3 axis = new Vector3(0,0,1);
	public float speed = 30;
	
	void FixedUpdate () {
		transform.Rotate(axis*speed*Time.deltaTime);
	}
	
	public static void RotateForCoRoutine(Vector3 axis, float speed, Transform objTrans){
		objTrans.Rotate(axis*speed*Time.deltaTime);
	}
}
