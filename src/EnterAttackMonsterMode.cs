/*
 * Sets up the grenade-on-stick attack. SequencePreload stops the Monster's movement. The begin
 * coroutine faces Ammut left, disables walking and the during-attack exit trigger, swaps in the
 * stick sprite and opens the ThrustGrenade zoomed object. AfterExit restarts the Monster's
 * Sequence coroutine.
 */
using System.Collections;
using UnityEngine;

public class EnterAttackMonsterMode : DefaultEventSequence
{
   private IEnumerator begin()
   {
      yield return null;
      AO.Instance.Face("Ammut", AO.FacingDir.Left);
      yield return null;
      AO.Instance.DisablePlayerCharacterWalking();
      AO.TurnOffTriggerCollider("ExitMonsterPathDuringAttack");
      yield return null;
      AO.player.GetComponent<SpriteTranslator>().SetSprite("AmmutHoldingStick");
      AO.TurnOnSprite("GrenadeOnStick");
      AO.StartZoomedObject("ThrustGrenade",true);
      GameObject.Find("poleawaytext").GetComponent<TextButtonBase>().Align();
   }

   public override void SequencePreload()
   {
      GameObject.Find("Monster").GetComponent<ShirShirMovement>().StopMovement();   
   }

   public override IEnumerator SequenceEnd()
   {

      yield return null;
   }
   public override void AfterExit()
   {
     StartCoroutine(GameObject.Find("Monster").GetComponent<ShirShirMovement>().Sequence());     
   }
}
