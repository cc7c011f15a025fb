/*
 * On exit, this branches on the current scene state. In RoadToFarm it starts
 * EnterAttackMonsterMode; in every other state, including null, it starts
 * NegativeTakeOutGrenadePoll.
 */
using System.Collections;
using UnityEngine;
using Object = System.Object;

public class DecideGrenadePoll : DefaultEventSequence
{
   private IEnumerator Decide()
   {
      yield return null;
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }

   public override void AfterExit()
   {
      if (SceneStatesController.currentState == "RoadToFarm")
      {
         SequenceController.Instance.StartSequence("EnterAttackMonsterMode");
      }
      else{
      SequenceController.Instance.StartSequence("NegativeTakeOutGrenadePoll");
      }

   }
}
