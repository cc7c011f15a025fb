/*
 * Sets the custom cursor's hovering flag when the mouse enters this object and clears it on exit;
 * objectstate is only stored here.
 */
using UnityEngine;

public class NoTouchInteractor : MonoBehaviour {
	
	public int objectstate = 1;
	
	void OnMouseEnter() {
		
		AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject=true;
		
	}
	
	void OnMouseExit() {
		
		AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject=false;
		
	}
	
	
}
