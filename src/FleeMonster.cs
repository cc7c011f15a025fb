/*
 * Hides the health meter, starts a fade-out, stops the Monster and walks the player toward (-4711,
 * 264). It then starts the Monster's ReturnToStart and, after two seconds, awaits the inner
 * ReturnToTown sequence. AfterExit allows saving again.
 */
using System.Collections;
using UnityEngine;

public class FleeMonster:DefaultEventSequence
{
   private IEnumerator flee()
   {
      GameObject.Find("AmmutHealthMeterText").GetComponent<TextButtonBase>().Hide();
      AO.Instance.FadeOut(2f);
      ShirShirMovement shirshirMove = GameObject.Find("Monster").GetComponent<ShirShirMovement>();
      shirshirMove.StopMovement();
      AO.Instance.AIWalkToPointNoYield(new Vector2(-4711f,264f));
      yield return null;
      StartCoroutine(shirshirMove.ReturnToStart());
      yield return null;
      yield return new WaitForSeconds(2f);
      yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("ReturnToTown"));
      
      
      
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }

   public override void AfterExit()
   {
      SaveSystemV1.Instance.SetAllowSaving(true);
   }
}
