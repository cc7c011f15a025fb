/*
 * Conversation handlers for Cam that update shared Objectstates values and swap which dialogue
 * questions are active.
 */
using UnityEngine;

public class CamFunctions_campscene : MonoBehaviour {
	
	
	
	void exitconv() {
		// Caps the counter at 5, the value RaccoonCampSiteTrigger.Update reacts to. From 4 it
		// becomes 5; at 5 or above it is left unchanged.
		if (Objectstates.Instance.raccooncampsitetrigger < 5)  {
			Objectstates.Instance.raccooncampsitetrigger += 1;
		}
		GameObject.Find("Achievements").SendMessage("SetAchievement", 2);
	}
	void mallowstate2() {
		Objectstates.Instance.mallowsState = 2;
		AO.dialoguebox.DeactivateQuestion("marshm");
		AO.dialoguebox.ActivateQuestion("marshmallowsM");
	}
	void cambatterygive() {
		Objectstates.Instance.flashlight = 3;
		AO.dialoguebox.DeactivateQuestion("battery");
		AO.inventory.addinv("fullbattery");
	}
}
