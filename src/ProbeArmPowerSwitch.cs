/*
 * Moves the character to the clicked control, then maps Controls1 to Controls4 onto JamUnit(1) to
 * JamUnit(4) on Room2Bak's power watcher, removing the probe arm from the inventory in each case.
 */
using UnityEngine;
using System.Collections;

public class ProbeArmPowerSwitch : DefaultEventSequence {
	
	IEnumerator Decide(){
		yield return StartCoroutine(InteractionDialogue.Instance.movetopointfunction());
		// The flag is set before the name check, so it becomes true even when the active object
		// matches none of the four controls.
		ObjectstatesUFOInternal.Instance.usedProbeArm = true;
		switch (InteractionDialogue.activeObject.name) {
		case "Controls1":
			probeArmCon1();	
			break;
		case "Controls2":
			probeArmCon2();		
			break;
		case "Controls3":
			probeArmCon3();	
			break;
		case "Controls4":
			probeArmCon4();			
			break;		
		}
		yield return null;
	}
	
	void probeArmCon1(){
		GameObject.Find("Room2Bak").GetComponent<PowerUnitWatcherCsharp>().JamUnit(1);
		AO.inventory.loseinv("ProbeArm");
	}
	
	void probeArmCon2(){
		GameObject.Find("Room2Bak").GetComponent<PowerUnitWatcherCsharp>().JamUnit(2);
		AO.inventory.loseinv("ProbeArm");
	}
	
	void probeArmCon3(){
		GameObject.Find("Room2Bak").GetComponent<PowerUnitWatcherCsharp>().JamUnit(3);
		AO.inventory.loseinv("ProbeArm");
	}
	
	void probeArmCon4(){
		GameObject.Find("Room2Bak").GetComponent<PowerUnitWatcherCsharp>().JamUnit(4);	
		AO.inventory.loseinv("ProbeArm");
	}
}
