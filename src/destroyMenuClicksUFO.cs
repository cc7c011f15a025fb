/*
 * Handles pointer input on a text menu item, tinting its font while hovered or pressed and acting
 * by the object's name. Restart, MainMenu and Quit set the time scale back to 1 before acting, and
 * X toggles the menu through AsteroidMenuButton.
 */
using UnityEngine;

public class destroyMenuClicksUFO : MonoBehaviour {
	private exSpriteFont spFont;
	private Color32 regularColor;
	private Color32 hoverColor;
	
	// Use this for initialization
	void Start () {
		spFont = GetComponent<exSpriteFont>();
		regularColor = new Color32(255,255,255,255);
		hoverColor = new Color32( (byte)237, (byte)103, (byte)3, (byte)255 );
	}
	
	/// <summary>
	/// The pressed tint is set and then reset within this same call.
	/// </summary>
	void OnInputDown() {
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
		if (gameObject.name == "Restart") {
			Time.timeScale = 1f;
			// Closes the menu, then restarts by setting the Quadrant1 state through
			// UFOInternalFunctions.
			MenuOff();
			AO.controlcenter.GetComponent<UFOInternalFunctions>().AirlockUpperTrigger();
		}
		else if (gameObject.name == "MainMenu") {
			Time.timeScale = 1f;
			AO.LoadNewLevel("Opening Menu");
		}
		else if (gameObject.name == "Quit") {
			Time.timeScale = 1f;
			Application.Quit();
		}
		else if (gameObject.name == "X") {
			StartCoroutine(GameObject.Find("ActionMenuButton").GetComponent<AsteroidMenuButton>().OnInputDown());
		}
		
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}
	
	void OnInputUp() {
	}
	
	void OnInputEnter() {
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
	}
	
	void OnInputExit() {
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}
	
	void MenuOn() {
		// Slides the menu's parent to local x 0, keeping its y and z.
		transform.parent.localPosition = new Vector3(0, transform.parent.localPosition.y, transform.parent.localPosition.z);
	}
	
	void MenuOff() {
		StartCoroutine(GameObject.Find("ActionMenuButton").GetComponent<AsteroidMenuButton>().OnInputDown());
	}
}
