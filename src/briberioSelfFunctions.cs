/*
 * Briberio component in which only PlayJumpSound does work, playing the Briberio jump sound; the
 * other methods have empty bodies.
 */
using UnityEngine;
using System.Collections;

public class briberioSelfFunctions : MonoBehaviour {
	
	void Start() {
	}
	
	IEnumerator CameraSwitch() {
		
		yield return null;
	}
	
	public void EndOpening() {
		
	}
	
	public void PlayJumpSound() {
		
		AO.PlayAudioClip("Sounds/BriberioJumpSound",0.5f);
	}
	
}
