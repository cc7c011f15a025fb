/*
 * decide records whether the follow camera was enabled, and SequenceEnd snaps back to following
 * only if it was.
 */
using UnityEngine;
using System.Collections;

public class IcingOnBik: DefaultEventSequence {
	private bool followEnabled;
	
	IEnumerator decide()
	{
		if (Camera.main.GetComponent<CameraFollowGeneric>().enabled){
			followEnabled = true;
		}
		yield return null;
	}
	
	public override IEnumerator SequenceEnd()
	{
		if (followEnabled){
			yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(0.0f));	
		}
	}

}
