/*
 * Runs the same position lookup as the Ammut version, but starts "BikLook Bik_" sequences, adds a
 * Junkyard region and has no monster or art showcase branches.
 */
using UnityEngine;
using System.Collections;

public class BikLookBikSETRural : DefaultEventSequence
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

      if (xpos>-1911 && xpos <3717 && zpos<1424)
      {
         posstring="OnPath";
      } else if (xpos>3717)
      {
         posstring="Junkyard";
      }else if (zpos> 1424)
      {
         if (xpos<200 && xpos>-192)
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
      SequenceController.Instance.StartSequence("BikLookBik_"+posstring);
   }
}
