/*
 * Drives the release pop-up button. Hovering turns its text red and leaving restores white.
 * Pressing calls PushPullObject.Release and restarts auto-walking.
 */
using UnityEngine;

public class ReleaseButton : MonoBehaviour {

	void OnInputEnter () 
	{
		GetComponent<SpriteFontTranslator>().color = Color.red;
	}
	
	void OnInputExit () 
	{
		GetComponent<SpriteFontTranslator>().color = Color.white;
	}
	
	void OnInputDown () 
	{
		PushPullObject.Release();
		AO.Instance.StartCharacterAutoWalkingAnimation(AO.player);
	}

}
