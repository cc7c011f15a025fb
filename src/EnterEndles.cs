/*
 * Warps the player to (2980, 3277) and, after one frame, faces them up. It then switches the
 * camera limits to InsideRooms, turns camera following off and moves the main camera to (2977,
 * 3355) with zero duration.
 */
using System.Collections;
using UnityEngine;

public class EnterEndles : DefaultEventSequence
{
   private IEnumerator setup()
   {
      AO.WarpMoveGlobalPlayerCharacter(new Vector2(2980f,3277f));
      yield return null;
      AO.Instance.Face(AO.player.name,AO.FacingDir.Top);
      GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("InsideRooms",false);
      AO.Instance.DisableCameraFollow();
      StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(2977f,3355f),0f));
   }
   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }
}
