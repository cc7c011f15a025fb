/*
 * After one frame, this faces the player up, switches the camera limits to InsideRooms, turns
 * following off and snaps the main camera to (0, 3355), the same view EnterMeridian uses.
 */
using UnityEngine;
using System.Collections;

public class EnterMeridianBik : DefaultEventSequence
{
	private IEnumerator setup()
	{
		yield return null;
		AO.Instance.Face(AO.player.name, AO.FacingDir.Top);
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("InsideRooms",false);
		AO.Instance.DisableCameraFollow();
		StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(0f,3355f),0f));
	}
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
}
