/*
 * Handles using the weapons locker. In the Default story state it opens the locker, shows the
 * items inside, plays the pre-asteroid-field dialogue and the interaction animation, then hides
 * the items, adds them to the inventory and closes the locker. The first time through, the
 * inventory instructions also play, and a global flag keeps them from repeating. In any other
 * state only the already-have-weapons sequence plays.
 */
using UnityEngine;
using System.Collections;

public class WeaponsLockermouseHand : DefaultEventSequence {

    IEnumerator Decide(){
        InteractionDialogue.activeFnName = "WeaponsLockermouseHand";
        if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default){
            //Weapons Locker Init
            string[] itemsDefault = new string[]{"blaster","grenade","fullbattery","OxygenMask","MagBoots"};
            AO.SetObjectState("WeaponsLocker",2);
            AO.TurnOnSprite("WeaponsLockerOpen");
            AO.TurnOnSprite("BatteryInLocker");
            AO.TurnOnSprite("BlasterInLocker");
            AO.TurnOnSprite("BootsInLocker");
            AO.TurnOnSprite("GrenadeInLocker");
            AO.TurnOnSprite("MaskInLocker");
            AO.PlayAudioClip("Sounds/shortblip");
        //Starting Weapons, Mask,and Boots
        yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("WeaponsLockerStateBeforeAsteroidField"));
       yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
        AO.TurnOffSprite("BatteryInLocker");
        AO.TurnOffSprite("BlasterInLocker");
        AO.TurnOffSprite("BootsInLocker");
        AO.TurnOffSprite("GrenadeInLocker");
        AO.TurnOffSprite("MaskInLocker");
        
        AO.inventory.addinv(itemsDefault);
        yield return new WaitForSeconds(.5f);
        AO.TurnOffSprite("WeaponsLockerOpen");
        AO.PlayAudioClip("Sounds/shortblip");
        yield return null;
        // The Default state is checked again because the inner sequence and animation run in
        // between. The instructions play only while readIntroInvInstructions is false, and setting
        // the flag afterwards keeps them from playing again.
        if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default && !GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions)){
          yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("InvInstruc"));
          GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions,true);
        }
        }else{
         yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("WeaponsLockerStateAlreadyHaveWeapons"));
        }
    }
}
