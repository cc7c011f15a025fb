/*
 * Chooses between a hit sequence and FireBlasterFail from the horizontal gap between MonsterHead
 * and the player.
 */
using System.Collections;
using UnityEngine;

public class FireBlasterGrenadeInMouthDecide : DefaultEventSequence
{
   private Transform MonsterHead;

   private IEnumerator Decide()
   {
      MonsterHead = GameObject.Find("MonsterHead").transform;
      yield return null;
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }

   public override void AfterExit()
   {
      // MonsterHead is only assigned in Decide, so Decide must run before this. Head x minus
      // player x must be below -150: a head at 100 and a player at 300 give -200, a hit.
      float distbetween = MonsterHead.position.x - AO.player.transform.position.x;
      print(distbetween);
      if (distbetween < -150)
      {
         SequenceController.Instance.StartSequence("FireBlasterGrenadeInMonsterMouth");
      }
      else{
         SequenceController.Instance.StartSequence("FireBlasterFail");
      }
   }

}
