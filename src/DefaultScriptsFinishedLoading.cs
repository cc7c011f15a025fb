/*
 * Static flags report that this object has run Awake and, one frame after Start begins, Start;
 * disabling it clears both.
 */
using UnityEngine;
using System.Collections;

public class DefaultScriptsFinishedLoading : MonoBehaviour {

	public static bool StartLoaded;
	
	public static bool AwakeLoaded = false;
	
	void Awake() {
		AwakeLoaded = true;
	}
	
	IEnumerator Start() {
		yield return null;
		StartLoaded = true;
		
	}
	
	void OnDisable() {
		StartLoaded = false;
		AwakeLoaded = false;
	}
	
}
