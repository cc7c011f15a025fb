/*
 * After one frame, this turns camera following and the camera limit back on and switches the
 * camera constraints to UpToPath.
 */
using UnityEngine;
using System.Collections;

public class ExitCollectibles : DefaultEventSequence
{
	private IEnumerator setup()
	{
		yield return null;
		AO.Instance.EnableCameraFollow();
		AO.Instance.EnableCameraLimit();
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("UpToPath",true);
	}

	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
}
