/*
 * A planet button on the ship computer: SetupButton stores a label and a location and shows the
 * label, and a press switches the computer to the planet readout for that location with a click
 * sound.
 */
using UnityEngine;

public class ComputerPlanetButton : MonoBehaviour {

	// Private Members
	private string buttonName;
	private string buttonLocation;


	/// <summary>
	/// Desktop fires on press and mobile on release, so each platform triggers the button once.
	/// </summary>
	private void OnInputDown()
	{
		if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default) {
			PushButton();
		}
	}
	
	private void OnInputUp() {
		if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile) {
			PushButton();
		}
	}

	public void SetupButton(string setButtonName, string setButtonLocation) {
		buttonName = setButtonName;
		buttonLocation = setButtonLocation;
		SetLabel();
	}

	private void SetLabel() {
		exSpriteFont label = transform.Find("label").gameObject.GetComponent("exSpriteFont") as exSpriteFont;
		label.text = buttonName;
	}

	private void PushButton() {
		ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_PlanetReadout, buttonLocation);
		AO.PlayAudioClip("Sounds/buttonpush1");
	}	
}
