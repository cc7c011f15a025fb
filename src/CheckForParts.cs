/*
 * On exit, this starts the GotBothParts sequence only when the inventory holds both a Motivator
 * and a SteeringWheel; otherwise no sequence follows.
 */
using System.Collections;
using UnityEngine;

public class CheckForParts : DefaultEventSequence
{
   private IEnumerator checkparts()
   {

      yield return null;
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }

   public override void AfterExit()
   {
      if (Inventory.Instance.InventoryContains("Motivator") && Inventory.Instance.InventoryContains("SteeringWheel"))
      {
         SequenceController.Instance.StartSequence("GotBothParts");
      }
   }
}
