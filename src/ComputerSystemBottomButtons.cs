/*
 * Bottom-row computer buttons that choose their action by the GameObject's name: Engage starts the
 * course, Poweroff exits, and Sensors opens the sensor view.
 */
using UnityEngine;

public class ComputerSystemBottomButtons : MonoBehaviour {
	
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
		// Any other name does nothing, and Poweroff plays no sound here.
		switch (name) {
			case "Engage":
				ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_EngageCourse, "");
				AO.PlayAudioClip("Sounds/computersystembeeps1");
				break;
			case "Poweroff":
				ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_Exit, "");				
				break;
			case "Sensors":
				AO.PlayAudioClip("Sounds/buttonpush1");
				ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_Sensors, "");
				break;
		}
	}	
}
