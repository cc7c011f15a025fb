/*
 * Vents the oxygen on the lower level to put out the engine room fire. In the Default story state
 * it starts a BriberioFire autosave, turns off life support, plays the spray sound, pans the
 * camera and stops the flames. It then kills Tatenen if he is past a depth threshold and Ammut if
 * no oxygen mask is worn, recording each death in a flag and playing an inner sequence. With no
 * deaths, the extinguisher is removed and the success sequence plays. AfterExit reads the flags to
 * open the death menu or load the camp scene. Any other state plays VentOxygenNegative.
 */
using UnityEngine;
using System.Collections;

public class VentOxyLowerLev : DefaultEventSequence {

    IEnumerator Decide(){
        switch (GlobalVariablesHolder.Instance.CurrentLateroursState){
          case GlobalVariablesHolder.BriberioState.Default :
              yield return  StartCoroutine(DefaultState());
                break;
            default:
                yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("VentOxygenNegative"));
                break;
        }
    }
    
    /// <summary>
    /// Set during DefaultState and read by AfterExit. success is set only when neither character
    /// died, while deathmenu is set only when one did, so the two AfterExit actions never both run.
    /// </summary>
    bool deathmenu ;
    bool tatDead ;
    bool AmmutDead ;
    bool success ;
    
    
    
    IEnumerator DefaultState(){
       SaveSystemV1.Instance.AutoSaveNoYield("BriberioFire");
       yield return StartCoroutine(GameObject.Find("LifeSupportZoomed").GetComponent<LifeSupportController>().TurnOff());  
        AO.MouseWaitIcon(true);
        BackgroundMusic.Instance.FadeOutBackgroundMusic(3);
        yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/BugSpray",1));
        
        yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(700,-536),2));
        if(ObjectstatesBriberio.Instance.floating){
                 GameObject.Find("FlamesBlueParent").particleSystem.Stop();  
          }else{
                GameObject.Find("Flames1").particleSystem.Stop();
          }
        ObjectstatesBriberio.Instance.fireStarted = false;
        yield return new WaitForSeconds(2.5f);
        AO.TurnOffTriggerCollider("FireInEngineRoom");
       
         Transform Tatenen = GameObject.Find("Tatenen").transform;
        // Tatenen dies only when his z position is below -301. For example, z = -320 takes this
        // branch and z = -290 does not. VentOxyUpper uses the same -301 threshold with the
        // opposite comparison.
        if(Tatenen.position.z < -301){
          Tatenen.GetComponent<CharacterWalkingAnimation>().StopAndFaceAuto();
            if(ObjectstatesBriberio.Instance.floating){
                Tatenen.Find("Shadow").GetComponent<SpriteTranslator>().enabled = false;
            }
          iTween.RotateTo( Tatenen.gameObject, iTween.Hash("rotation", new Vector3(90,90,0), "time", 0.1f, "easeType", "linear"));
          AO.PlayAudioClip("Sounds/shortblip");
          yield return new WaitForSeconds(0.1f);
          deathmenu = true;
          tatDead = true;
        }
        // Ammut dies only without the oxygen mask. The camera returns to follow the player before
        // the player is rotated.
        if(!ObjectstatesBriberio.Instance.hasOxyGenMaskOn){
          if(AO.player.GetComponent<Floating>().pubIsFloating){
                AO.player.GetComponent<CharacterWalkingAnimation>().StopAndFaceAuto();
                AO.player.transform.Find("Shadow").GetComponent<SpriteTranslator>().enabled = false;
            }
          yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(1));
          iTween.RotateTo( AO.player, iTween.Hash("rotation", new Vector3(90,90,0), "time", 0.1f, "easeType", "linear"));
          AO.PlayAudioClip("Sounds/shortblip");
          yield return new WaitForSeconds(0.5f);
          deathmenu = true;
          AmmutDead = true;
        }
        // One extra second passes after any death before the outcome sequence plays.
        if(deathmenu){
          yield return new WaitForSeconds(1);
        }
        // There are three death outcomes: both characters dead, only Tatenen dead, or only Ammut
        // dead. The last of these also plays VentOxyLowerBothDead.
        if(tatDead && AmmutDead){
          yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("VentOxyLowerBothDead"));
        }else if(tatDead){
          yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("VentOxyTatenenDies")); 
        }else if (AmmutDead){
          yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("VentOxyLowerBothDead")); 
        }

        // On the success path, the camera returns, the fire extinguisher leaves the inventory and
        // FireOutSuccess plays. AfterExit then loads CampScene.
        if(!tatDead && !AmmutDead){
          yield return new WaitForSeconds(2);
          yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(2));
          success = true;
          Inventory.Instance.loseinv("FireExtinguisher",false);
          yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("FireOutSuccess"));
        }



    }
     public override void AfterExit(){
        if(deathmenu){
            MainMenuEx2d.Instance.deathMenu();
        }
        if(success){
          AO.LoadNewLevel("CampScene");
        }
     }
}
