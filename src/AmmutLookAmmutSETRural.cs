/*
 * When the sequence exits, it picks a follow-up sequence from the player's x and z position and
 * starts "AmmutLookAmmut_" plus a region suffix. The area below z 1424 and west of x -1911 splits
 * further on whether the rural monster has been defeated.
 */
using UnityEngine;
using System.Collections;

public class AmmutLookAmmutSETRural : DefaultEventSequence
{
   private IEnumerator decide()
   {

      yield return null;
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }

   public override void AfterExit()
   {
      float xpos = AO.player.transform.position.x;
      float zpos = AO.player.transform.position.z;

string posstring = string.Empty;

      // Every bound is strict, so a z of exactly 1424 or an x in a gap between regions matches no
      // branch, the suffix stays empty, and the bare prefix is started. Example: x=0 and z=2000
      // start AmmutLookAmmut_meridian.
      if (xpos>-1911 && xpos <3717 && zpos< 1424)
      {
         posstring="OnPath";
      }else if (zpos< 1424 && xpos<-1911)
      {
         if (ObjectstatesSETRuralArea.Instance.defeatedMonster == false)
         {
            posstring="shirshirAlive";
         }else
         {
            posstring="shirshirDead";
         }
      }else if (zpos> 1424)
      {
         if (xpos<-1401)
         {
            posstring="artshowcase";
         } else if (xpos<200 && xpos>-192)
         {
            posstring="meridian";
         }else if(xpos>1391 && xpos<1725)
         {
            posstring="tech";
         }else if (xpos>2791 && xpos<3149)
         {
            posstring="endles";
         }
      }
      SequenceController.Instance.StartSequence("AmmutLookAmmut_"+posstring);
   }
}
