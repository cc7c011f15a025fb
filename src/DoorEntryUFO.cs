/*
 * When a Player-tagged collider enters the trigger, calls MouseWaitIcon(true) and sets the
 * player's HidingControl isHiding. Only an object named DoorTrigger also sets the RoomsEnter state
 * to its parent's name.
 */
using UnityEngine;

public class DoorEntryUFO : MonoBehaviour {
	private HidingControl hideCon;
	// Use this for initialization
	void Start () {
		hideCon = AO.player.GetComponent<HidingControl>();
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.transform.tag == "Player") {
			AO.MouseWaitIcon(true);
			hideCon.isHiding = true;
			if(name == "DoorTrigger"){
			AO.controlcenter.GetComponent<SceneStatesController>().SetState("RoomsEnter",transform.parent.name);
			}
		}
	}
}
