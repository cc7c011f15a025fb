/*
 * On exit, this always starts the GetPartFromJunkYard sequence; its other coroutines only yield
 * one frame.
 */
using System.Collections;
using UnityEngine;

public class GametronJunkyardConState2 : DefaultEventSequence
{
   private IEnumerator nextseq()
   {
      yield return null;
      
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;      
   }

   public override void AfterExit()
   {
SequenceController.Instance.StartSequence("GetPartFromJunkYard");
   }
}
