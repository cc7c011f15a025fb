/*
 * Micah's conversation handlers, matching Cam's. exitconv raises the raccoon counter up to 5, and
 * mallowstate3 moves the marshmallow thread to state 3 and swaps marshmallowsM for marshmallows2M.
 */
using UnityEngine;

public class MicahFunctions_campscene : MonoBehaviour {
	
	
	
	void exitconv() {
		if (Objectstates.Instance.raccooncampsitetrigger < 5)  {
			Objectstates.Instance.raccooncampsitetrigger += 1;
		}
		GameObject.Find("Achievements").SendMessage("SetAchievement", 2);
	}
	void mallowstate3() {
		Objectstates.Instance.mallowsState = 3;
		AO.dialoguebox.DeactivateQuestion("marshmallowsM");
		AO.dialoguebox.ActivateQuestion("marshmallows2M");
	}
}
