/*
 * A button that returns the ship computer to the planet list state with a click sound; Hide and
 * Show toggle its sprite and label and shift it 1000 units along local x.
 */
using UnityEngine;

public class ComputerSystemBackToSystemsListButton : MonoBehaviour {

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

	private void PushButton() {
		ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_PlanetList, "");
		AO.PlayAudioClip("Sounds/buttonpush1");		
	}
	
	public void Hide() {
		GetComponent<SpriteTranslator>().enabled = false;
		transform.Find("label").GetComponent<exSpriteFont>().enabled = false;
		// Hide and Show must alternate, since each shifts by a fixed amount: two Hides leave it
		// 2000 units off and one Show brings back only 1000.
		transform.localPosition += new Vector3(1000,0,0);
	}
	
	public void Show() {
		GetComponent<SpriteTranslator>().enabled = true;
		transform.Find("label").GetComponent<exSpriteFont>().enabled = true;
		transform.localPosition -= new Vector3(1000,0,0);
	}


}
