/*
 * Menu icon that sets the mouse cursor mode when clicked. A click pulses the icon and, after 0.1
 * seconds, sets the cursor to iconName. The static activeMenuIcon is shared by all icons, so
 * stateon returns the previously active icon to its original sprite before this one switches to
 * its highlighted sprite.
 */
using UnityEngine;
using System.Collections;

public class mouseIcons : MonoBehaviour {
	
	public bool tempTriggered;
	public string iconName;
	
	public string activename;
			
	private static GameObject activeMenuIcon;
	public int origindex;
	int index;
	// Use this for initialization
	void Start () {
		origindex = GetComponent<SpriteTranslator>().index;
		
		// The highlighted sprite is the starting sprite's name plus "2". A sprite named "look"
		// pairs with "look2".
		activename = GetComponent<SpriteTranslator>().CurrentSpriteName + "2";
	}
			
	private IEnumerator  OnInputDown()
		{
		// tempTriggered blocks a second click until the 0.1 second wait completes. While it runs,
		// mouseHoveringOverObject is held true.
		if(!tempTriggered)
		{ 
				 tempTriggered = true;
		
				AO.cursor.mouseHoveringOverObject = true;
				if(!AO.cursor.noClickevent)
				{
					PulseIcon();
					yield return new WaitForSeconds(0.1f);

					AO.cursor.SetMouseCursor(iconName);
				}
				AO.cursor.mouseHoveringOverObject = false;
				tempTriggered = false;
		}
    }
	
	private void PulseIcon()
	{
		animation.Play("PulseIcon");
	}
 
 	/// <summary>
 	/// stateoff resets the previous active icon before this one becomes active, so only one icon
 	/// shows its highlighted sprite.
 	/// </summary>
 	public void stateon()
	{
		stateoff();
		activeMenuIcon = gameObject;
		
		// change to on state.
		index = GetComponent<SpriteTranslator>().GetSpriteIndex(activename);
		GetComponent<SpriteTranslator>().SetSprite(index);
	}
	
	public void stateoff()
	{
		// Reads the original index stored by the active icon itself, not by this instance.
		if(activeMenuIcon != null)
		{
			activeMenuIcon.GetComponent<SpriteTranslator>().SetSprite(activeMenuIcon.GetComponent<mouseIcons>().origindex);	
		}
	}
}
