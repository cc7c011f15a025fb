/*
 * Camera component whose IntroEnd method has an empty body.
 */
using UnityEngine;

public class briberioMainCameraStartfunctions : MonoBehaviour {

	void IntroEnd() {
		
		
		
	}
	
}
