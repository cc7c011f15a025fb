/*
 * Door behaviour for hallway entrances and for one exit named TopRoomExit, with the object's name
 * choosing the role. Entrances subscribe to ProbeMasterControl's FieldOn and FieldOff, so a force
 * field blocks them while a probe-destroyed cycle runs. Clicking an open entrance walks the player
 * to a point 115 units along z from its DoorTrigger; clicking a blocked one plays a line chosen by
 * the current cursor. The exit saves, walks the player out and switches the scene state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class hallwayEntrance : MonoBehaviour {

	Vector3 targetPos;
	Vector3 exitTargetPos;
	GameObject field;
	bool forcefieldOn;

	void Start () {

		// Each role fills only its own target point: entrances set targetPos, and the exit sets
		// exitTargetPos from its own transform found under the parent.
		if (name != "TopRoomExit") {
			Transform doorTrigger = transform.Find ("DoorTrigger");
			targetPos = new Vector3 (doorTrigger.position.x, doorTrigger.position.y, doorTrigger.position.z + 115);
		}
		else {
			Transform doorTrigger = transform.parent.Find ("TopRoomExit");
			exitTargetPos = new Vector3(doorTrigger.position.x,doorTrigger.position.y, 925);
		}

		if (name != "TopRoomExit") {
			field = transform.Find ("DoorField").gameObject;
			// Only entrances have a DoorField, so only they subscribe; OnDisable repeats the same
			// name test, and removing a fresh delegate works because delegates compare equal by
			// target and method.
			ProbeMasterControl.FieldOn += new ProbeMasterControl.Field (ForceFieldOn);
			ProbeMasterControl.FieldOff += new ProbeMasterControl.Field (ForceFieldOff);
		}
	}

	void OnDisable(){
		if(name != "TopRoomExit"){
			ProbeMasterControl.FieldOn -= new ProbeMasterControl.Field (ForceFieldOn);
			ProbeMasterControl.FieldOff -= new ProbeMasterControl.Field (ForceFieldOff);
		}
	}

	void ForceFieldOn() {
		field.GetComponent<SpriteTranslator>().enabled = true;
		field.animation.Play();
		forcefieldOn = true;
	}

	void ForceFieldOff() {
		field.GetComponent<SpriteTranslator>().enabled = false;
		field.animation.Stop();
		forcefieldOn = false;
	}

	public IEnumerator OnInputDown() {
		InteractorController.Instance.StartCoroutine (InteractorController.Instance.StopHover ());
		switch (name) {
		case "TopRoomExit":
			AO.MouseWaitIcon(true);
			// The save finishes before the walk starts, and the walk finishes before the hiding
			// flag and scene state are set.
			yield return StartCoroutine (SaveSystemV1.Instance.continueSave("UmarianInfiltration"));
			yield return StartCoroutine (AO.Instance.AIWalkToPoint (exitTargetPos));
			AO.player.GetComponent<HidingControl>().isHiding = true;
			AO.controlcenter.GetComponent<SceneStatesController>().SetState("ExitRooms", transform.parent.name);
			break;
		default:
			if(!forcefieldOn){
				StartCoroutine (AO.Instance.AIWalkToPoint (targetPos));
			} else {
				cycleDown();
			}
			break;
		}
	}

	void cycleDown(){
		InteractionDialogue.activeFnName = "doorForceFieldOn";
		switch (AO.cursor.currentPointer) {
		case "mouseDoor":
			StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "1"));
			break;
		case "mouseTalk":
			StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "2"));
			break;
		case "mouseLook":
			StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "3"));
			break;
		case "blaster":
			StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "4"));
			break;
		case "grenade":
			StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "5"));
			break;
		default:
			StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "6"));
			break;
		}
	}

	void OnInputUp(){
	}

	void OnInputEnter(){
			// The hover label shows for the walk or hand cursor, for the exit, or whenever the
			// field is off.
			if(AO.cursor.currentPointer =="mouseWalk" || AO.cursor.currentPointer =="mouseHand" || name == "TopRoomExit" || !forcefieldOn){
				if(!AO.cursor.noClickevent){
					string hoverText;
					if(name == "TopRoomExit"){
						hoverText = "Exit Room";
					}else{
						hoverText = "Enter Room";
					}
					InteractorController.Instance.StartCoroutine(InteractorController.Instance.Hover(hoverText, true));
				}

			}

	}

	void OnInputExit(){
		if(!AO.cursor.noClickevent){
			InteractorController.Instance.StartCoroutine (InteractorController.Instance.StopHover ());
		}
	}
}
