/*
 * Parameterless private methods, not called here. They end the current conversation, offer the
 * luck question, or set Briberio's ready flags for parts, weapons and escape.
 */
using UnityEngine;

public class Tatenen_selfFunctionsBriberio : MonoBehaviour {

	void exitconv() {
		
		AO.dialoguebox.ForceEnd();
		
	}
	
	void activateluck() {
		
		AO.dialoguebox.ActivateQuestion("luck");
		
	}
	
	void readyaddParts() {
		
		ObjectstatesBriberio.Instance.readyaddParts = true;
		
	}
	
	void readyaddWeapon() {
		
		ObjectstatesBriberio.Instance.readyaddWeapons = true;
		
	}
	
	void readyaddEscape() {
		
		ObjectstatesBriberio.Instance.readyaddEscape = true;
		
	}
	
}
