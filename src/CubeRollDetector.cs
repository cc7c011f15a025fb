/*
 * Checks each trigger entry for an object tagged Player.
 */
using UnityEngine;

public class CubeRollDetector : MonoBehaviour {

	void OnTriggerEnter(Collider obj) {
		
		if (obj.gameObject.tag == "Player")
		{
		}
	}
}
