/*
 * Cycles the object's local rotation through the angles array, tweening to each one over time
 * seconds and pausing an extra 0.1 s before starting the next.
 */
using UnityEngine;
using System.Collections;

public class RotateBackForth : MonoBehaviour {
	
	public Vector3[] angles;
	int currentAngle = 0;
	public float time;
	
	void OnEnable () {
	StartCoroutine(Rotate());
	}
	
	
	IEnumerator Rotate(){
		while(enabled){
			// Wraps back to the first angle, so angles needs at least one entry.
			if(currentAngle > angles.Length - 1) currentAngle = 0;
			
			RotateToAngle();
			yield return new WaitForSeconds(time + .1f);
		}
	}
	
	void RotateToAngle(){
		iTween.RotateTo(gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "time", time, "rotation", angles[currentAngle], "islocal", true));
		currentAngle++;
	}
}
