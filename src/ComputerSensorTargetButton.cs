/*
 * A sensor-target button: SetupButton stores a short name, and a press plays a click, clears the
 * computer's long-range destination flag and runs a sensor scan on that target.
 */
using UnityEngine;

public class ComputerSensorTargetButton : MonoBehaviour {

	// Private members
	private string targetShortname;

	public void SetupButton(string shortName) {
		targetShortname = shortName;
	}	
	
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
		AO.PlayAudioClip("Sounds/buttonpush1");		
		ComputerSystemV2.Instance.longRangeDestination = false;
		ComputerSystemV2.Instance.GetComponent<Computer_State_Sensors>().Scan(targetShortname);
	}		
	
	
}
