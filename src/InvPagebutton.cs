/*
 * Inventory page button: its text turns to hoverColor on hover and regularColor otherwise, a press
 * sends the object's name to Inventory.PageButton, and enabling or disabling shows or hides text
 * and collider.
 */
using UnityEngine;

public class InvPagebutton : MonoBehaviour {
	
	SpriteFontTranslator spFont;
	public Color32 regularColor = new Color32(130, 130, 130,255);
	public Color32 hoverColor = Color.white;
	
	void OnInputEnter () {//mousehasenteredBox
		spFont.color = hoverColor;
	}//end method
	void OnInputExit () {//mousehasexitedbox
		spFont.color = regularColor;
		
	}//end method
	

	
	void OnInputDown() {//mousedown
		spFont.color = regularColor;
		Inventory.Instance.PageButton(name);
	}//end method
	
	
	void OnEnable(){
		spFont = GetComponent<SpriteFontTranslator>();
		spFont.color = regularColor;
		spFont.enabled = true;
		collider.enabled = true;
	}
	
	
	void OnDisable(){
		spFont.enabled = false;
		collider.enabled = false;
	}
	
	
}//end class
