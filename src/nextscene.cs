/*
 * A button that loads another scene when pressed, first updating a global state for two named
 * scenes. It also swaps the font colour on hover.
 */
using UnityEngine;

public class nextscene : MonoBehaviour {
	
	private exSpriteFont spFont;
	private Color32 regularColor, hoverColor;
	int carruentlev;
	
	// Use this for initialization
	void Start () {
		spFont = GetComponent<exSpriteFont>();
		regularColor = new Color32(255, 255, 255,255);
		hoverColor = new Color32(237, 103, 3,255);
		
	}
	
	void OnInputDown() {
		// In asteroids, the state is set to AfterDocking and build index 5 loads. Briberio in that
		// state loads index 7. Any other scene loads the next index; for example, index 3 loads 4.
		carruentlev = Application.loadedLevel;
		if(Application.loadedLevelName=="AbductionRoomInteractive")
		{
			GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.Default;
		}
		if(Application.loadedLevelName=="asteroids")
		{
			GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.AfterDocking;
			Application.LoadLevel(5);
		}
		else if(Application.loadedLevelName=="Briberio" && GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.AfterDocking)
		{
			Application.LoadLevel(7);
		}
		else
		{
			Application.LoadLevel(carruentlev + 1);
		}
		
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
	
	
}
