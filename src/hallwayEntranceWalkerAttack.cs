/*
 * Door variant that, when clicked, stops the hover label and starts walking the player toward a
 * point at DoorTriggerExit's x and y with z 970, without waiting for the walk to finish. Only
 * TopRoomExit also shows the wait cursor.
 */
using UnityEngine;

public class hallwayEntranceWalkerAttack : MonoBehaviour {

	Vector3 exitTargetPos;
	
	void Start () {
		
		// Only an object named TopRoomExit fills exitTargetPos; any other keeps the zero vector,
		// which the default click case still walks to.
		if (name != "TopRoomExit") {
		}
		else {
			Transform doorTrigger = transform.parent.Find ("DoorTriggerExit");
			exitTargetPos = new Vector3(doorTrigger.position.x,doorTrigger.position.y, 970);
		}
	}

	public void OnInputDown() {
		InteractorController.Instance.StartCoroutine (InteractorController.Instance.StopHover ());
		switch (name) {
		case "TopRoomExit":
			AO.MouseWaitIcon(true);
			AO.Instance.AIWalkToPointNoYield(exitTargetPos);
			break;
		default:
			AO.Instance.AIWalkToPointNoYield(exitTargetPos);
			break;
		}
	}
	
	void OnInputUp(){
	}
	
	void OnInputEnter(){
		if(AO.cursor.currentPointer =="mouseWalk" || AO.cursor.currentPointer =="mouseHand"|| name == "TopRoomExit"){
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
