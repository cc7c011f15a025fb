/*
 * On any platform other than Mobile, turns off this object's Joystick component and its GUI
 * texture at start.
 */
using UnityEngine;

public class JoystickDisableForDesktop : MonoBehaviour {
	void Start () {
		if (GlobalVariablesHolder.currentPlatform != GlobalVariablesHolder.Platform.Mobile) {
			GetComponent<Joystick>().enabled = false;
			guiTexture.enabled = false;
		}
	}
}
