/*
 * On exit, sends a TogglePower message naming the clicked control, Controls1 to Controls4, to the
 * Room2Bak object. This happens only while the UFO's powerOn flag is set. Other object names do
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class ControlsRoom2 : DefaultEventSequence {
	
	private static Dictionary<string, int> buh;
	
	IEnumerator Decide(){
		yield return null;
	}
	
	/// <summary>
	/// The four handlers differ only in the control name they pass. SendMessage calls a TogglePower
	/// method on any component of Room2Bak.
	/// </summary>
	void Controls1mouseHand(){
		GameObject task = GameObject.Find("Room2Bak");
		if(ObjectstatesUFOInternal.Instance.powerOn){
			task.SendMessage("TogglePower", "Controls1");
		}
	}
	
	void Controls2mouseHand(){
		GameObject task = GameObject.Find("Room2Bak");
		if(ObjectstatesUFOInternal.Instance.powerOn){
			task.SendMessage("TogglePower", "Controls2");
		}
	}
	
	void Controls3mouseHand(){
		GameObject task = GameObject.Find("Room2Bak");
		if(ObjectstatesUFOInternal.Instance.powerOn){
			task.SendMessage("TogglePower", "Controls3");
		}
	}
	
	void Controls4mouseHand(){
		GameObject task = GameObject.Find("Room2Bak");
		if(ObjectstatesUFOInternal.Instance.powerOn){
			task.SendMessage("TogglePower", "Controls4");
		}
	}
	
	
	public override void AfterExit(){
		// Room2Bak is looked up only when one of the four names matches.
		switch(InteractionDialogue.activeObject.name){
		case "Controls1":
			Controls1mouseHand();
			break;
		case "Controls2":
			Controls2mouseHand();
			break;
		case "Controls3":
			Controls3mouseHand();
			break;
		case "Controls4":
			Controls4mouseHand();
			break;
		}
		
	}
}
