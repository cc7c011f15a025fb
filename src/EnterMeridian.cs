/*
 * Starts the walk without waiting and awaits a two-second fade-out. It then stops the walk,
 * disables shadow lights and warps the player to (-1, 3270) facing up. The camera is fixed at (0,
 * 3355) within the InsideRooms limits, and a two-second fade-in is awaited.
 */
using UnityEngine;
using System.Collections;

public class EnterMeridian : DefaultEventSequence
{
	private IEnumerator entermerdian()
	{
		AO.Instance.AIWalkToPointNoYield(new Vector3(1467f,0f,496f));
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2f);	
		AO.Instance.StopAIMoving(AO.player.name);
		SpriteShadowMaster.Instance.DisableLights();
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-1f,3270f));
		AO.Instance.Face(AO.player.name, AO.FacingDir.Top);
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("InsideRooms",false);
		AO.Instance.DisableCameraFollow();
		StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(0f,3355f),0f));
		
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
			}
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
}
