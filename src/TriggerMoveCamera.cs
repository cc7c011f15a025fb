/*
 * Pans the main camera to newCamPosition when a collider named lookingFor enters, and hands it
 * back to following on the next entry.
 */
using UnityEngine;

public class TriggerMoveCamera : MonoBehaviour {
	
	public Vector3 newCamPosition;
	public bool triggered = false;
	public bool onReturnFollowCamEnable = true; 
	public string lookingFor = string.Empty;
	public float time = 10.0f;
	
	void OnTriggerEnter(Collider col){
		if(col.name == lookingFor){
			if(!triggered){
				triggered = true;
				AO.Instance.DisableCameraFollow();
				// Keeps the camera's current height; only x and z come from newCamPosition.
				newCamPosition = new Vector3(newCamPosition.x, Camera.main.transform.position.y, newCamPosition.z);
				StartCoroutine(AO.Instance.MoveobjTowardsOverTime(
												newCamPosition, 
												Camera.main.gameObject, 
												time));
			}else{
				triggered = false;
				StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(time));
			}
		}
	}
}
