/*
 * A text button that closes the access panel: a press waits for the control center's
 * DisableAccessPanel coroutine and then clears the cursor's hover flag, while hovering tints the
 * text orange and leaving turns it white again.
 */
using UnityEngine;
using System.Collections;

public class AccessPanelCloseButton : MonoBehaviour {

	private exSpriteFont spFont;
	
	private Color32 regularColor;
	private Color32 hoverColor;
	
	// Use this for initialization
	void Start () {
		spFont = GetComponent<exSpriteFont>();
		regularColor = new Color32(255,255,255,255);
		hoverColor = new Color32(237,103,3,255);
	}
	
	IEnumerator OnInputDown(){
		yield return StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().DisableAccessPanel());
		AO.cursor.mouseHoveringOverObject=false;
	}
	
	void OnInputUp(){
		
	}
	
	void OnInputEnter(){
		spFont.topColor=hoverColor;
		spFont.botColor=hoverColor;
	}
	
	void OnInputExit(){
		spFont.topColor=regularColor;
		spFont.botColor=regularColor;
	}

}
