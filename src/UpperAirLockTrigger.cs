/*
 * When Ammut enters, shows the wait icon and sets state Quadrant1.
 */
using UnityEngine;

public class UpperAirLockTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider obj) {
		if (obj.name == "Ammut") {
			AO.MouseWaitIcon(true);
			SceneStatesController.Instance.SetState("Quadrant1");
		}
	}
}
