/*
 * Event sequence whose check step activates the "Engage" question when BrokenFarmRobot's object
 * state is 1, "Engage2" when it is 2, and neither for any other value.
 */
using UnityEngine;
using System.Collections;

public class checkrobotstatus : DefaultEventSequence{
	
	// Use this for initialization
	public checkrobotstatus(){

	}

	IEnumerator check(){
		if(AO.GetObjectState("BrokenFarmRobot") == 1){
			AO.dialoguebox.ActivateQuestion("Engage");
		}
		else if(AO.GetObjectState("BrokenFarmRobot") == 2){
			AO.dialoguebox.ActivateQuestion("Engage2");
		}
		yield return null;
	}
	override public IEnumerator SequenceEnd(){
		yield return null;
	}

}
