/*
 * Coordinates the probes after one is destroyed. ProbeDestroyed records the x position and raises
 * ChangeDir and FieldOn. It then waits ten seconds, raises FieldOff and OrigDir, and clears the
 * destroyed flag. A second destruction during the wait cancels that wait, so the earlier cycle
 * ends at once and the new one starts its own; the alert sound plays only if no cycle was already
 * active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProbeMasterControl : MonoBehaviour {

	public delegate void ChangeDirection();
	public static event ChangeDirection ChangeDir;
	public static event ChangeDirection OrigDir;

	public delegate void Field();
	public static event Field FieldOn;
	public static event Field FieldOff;

	bool _probeDestroyed;
	float _probeDestroyedCoor;
	bool cancelWait;

	public bool probeDestroyed{
		get {return _probeDestroyed;}
	}

	public float probeDestroyedCoor{
		get {return _probeDestroyedCoor;}
	}

	public void ProbeDestroyed(float XCoor){
		StartCoroutine (_ProbeDestroyed (XCoor));
	}

	IEnumerator _ProbeDestroyed(float XCoor){

		if (_probeDestroyed) {
			cancelWait = true;
		} else {
			StartCoroutine("playAlertSound");
		}
		// This one-frame delay lets the cancelled Wait see cancelWait before the new Wait resets
		// it.
		yield return null;
		_probeDestroyedCoor = XCoor;
		_probeDestroyed = true;

		if(ChangeDir != null){
			ChangeDir();
		}

		if(FieldOn != null){
			FieldOn();
		}

		yield return StartCoroutine (Wait(10f));

		if(FieldOff!= null){
			FieldOff();
		}

		if(OrigDir != null){
			OrigDir();
		}
		_probeDestroyed = false;
		yield break;
	}

	IEnumerator playAlertSound(){
		AO.PlayAudioClip ("Sounds/randomEffect", .2f); 
		yield return new WaitForSeconds (3f);
		AO.PlayAudioClip ("Sounds/randomEffect", .2f);
		yield return new WaitForSeconds (3f);
		AO.PlayAudioClip ("Sounds/randomEffect", .2f);
	}



	private IEnumerator Wait(float waitTime){
		cancelWait = false;
		float endTime = Time.time + waitTime;
		while (Time.time < endTime) {

			if(cancelWait){
				yield break;
			}

			yield return 0;
		}
		yield break;
	}


}
