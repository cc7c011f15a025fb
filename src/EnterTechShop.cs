/*
 * After one frame, this faces the player up and fixes the camera: InsideRooms limits, following
 * off and the main camera moved to (1561, 3355) with zero duration.
 */
using System.Collections;
using UnityEngine;

public class EnterTechShop : DefaultEventSequence
{
   private IEnumerator setup()
   {
      yield return null;
      AO.Instance.Face(AO.player.name, AO.FacingDir.Top);
      GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("InsideRooms",false);
      AO.Instance.DisableCameraFollow();
      StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(1561f,3355f),0f));
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }
}
