/*
 * Camera beat for the scared pet. followdog slides the main camera to the follow end point for the
 * pet over one second, retargets the follow onto the pet and returns to it. SequenceEnd disables
 * follow, points it back at the player and returns over two seconds, then hides the juggler, the
 * pet and the kid.
 */
using UnityEngine;
using System.Collections;

public class petscarred : DefaultEventSequence
{
	IEnumerator followdog(){
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(Camera.main.GetComponent<CameraFollowGeneric>().GetFollowPositionEndPoint(GameObject.Find("pet").transform.position), Camera.main.gameObject,1));
		Camera.main.GetComponent<CameraFollowGeneric>().target = GameObject.Find("pet").transform;
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(1));
	}

	public override IEnumerator SequenceEnd(){
		yield return null;
		AO.Instance.DisableCameraFollow();
		// Retargeting while follow is disabled lets ReturnCameraToFollowTarget move the camera
		// back to the player over two seconds.
		Camera.main.GetComponent<CameraFollowGeneric>().target = AO.player.transform;
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(2));
		
		//Turn off alleyway events
		AO.TurnOffSpriteAndCollider("Juggler");
		AO.TurnOffSpriteAndCollider("pet");
		AO.TurnOffSpriteAndCollider("kidwithpet");
	}

}
