/*
 * slowdowntime stops the Monster, disables walking and awaits raising the arm toward the active
 * dialogue object. AfterExit starts fireWeapon, which awaits firing at GrenadeInMonsterMouth,
 * waits one second, awaits lowering the arm and then re-enables walking.
 */
using System.Collections;
using UnityEngine;

public class FireBlasterGrenadeInMonsterMouth:DefaultEventSequence{
   private IEnumerator slowdowntime()
   {
      yield return null;
      GameObject.Find("Monster").GetComponent<ShirShirMovement>().StopMovement();      
      AO.Instance.DisablePlayerCharacterWalking();
      yield return StartCoroutine(AO.player.GetComponent<FireBlasterPlayerScript>().RaiseArmNoFire(InteractionDialogue.activeObject, InteractionDialogue.activeObject.tag));
   }

   private IEnumerator fireWeapon()
   {      
  
         yield return StartCoroutine(AO.player.GetComponent<FireBlasterPlayerScript>().FireNoAni(GameObject.Find("GrenadeInMonsterMouth"), "Untagged"));
         yield return new WaitForSeconds(1f);
         yield return StartCoroutine(AO.player.GetComponent<FireBlasterPlayerScript>().LowerArm());
         AO.Instance.EnablePlayerCharacterWalking();
   }
   public override void AfterExit()
   {
      StartCoroutine(fireWeapon());
   }

}
