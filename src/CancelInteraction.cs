/*
 * Closes the pop-up interaction menu when clicked, or from anywhere by finding its spawned clone
 * by name.
 */
using UnityEngine;

public class CancelInteraction : MonoBehaviour {



	void OnInputDown() {
		GetComponent<TogglePopUpInteractionMenu>().TurnOff();

	}
	
	public static void ForceOff() {
		GameObject menuObj = GameObject.Find("PopUpInteractionMenu(Clone)");
		if (menuObj != null) {
			menuObj.GetComponent<TogglePopUpInteractionMenu>().TurnOff();
		}
	}
}
