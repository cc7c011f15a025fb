/*
 * After one frame, this restores camera following and limits and switches the constraints to
 * RaylanArea, undoing the camera setup of EnterTechShop.
 */
using System.Collections;
using UnityEngine;

public class ExitTechShop : DefaultEventSequence
{
   private IEnumerator setup()
   {
      yield return null;
      AO.Instance.EnableCameraFollow();
      AO.Instance.EnableCameraLimit();
      GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("RaylanArea",true);
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }
}
