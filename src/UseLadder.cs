/*
 * Takes Ammut up the ladder to the upper monster area and then picks one of three outcomes. Decide
 * walks to the ladder, fades out, switches the Briberio state, warps the player and records
 * whether Houn4 is active. AfterExit then branches. A turned wheel in the tube starts
 * AmmutEatenUpperLevel, an active Houn4 shoots the player, and otherwise Success picks up the
 * blaster and moves the story to MeetingMercsPart2.
 */
using UnityEngine;
using System.Collections;

public class UseLadder : DefaultEventSequence {

    /// <summary>
    /// Set at the end of Decide and read in AfterExit. It holds whether Houn4's SpriteTranslator
    /// was enabled after the state switch.
    /// </summary>
    bool hounActive ;

    IEnumerator Decide(){
       yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-4534,-231)));
        AO.Instance.Face("Ammut",AO.FacingDir.Top);
       StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
        AO.Instance.FadeOut(2);
        yield return new WaitForSeconds(2);
        GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.HounsMonsterAreaTopLevel);
        // One frame passes after the state change before the player is warped and scene objects
        // are looked up.
        yield return null;
        AO.WarpMoveGlobalPlayerCharacter(new Vector2(-4548,-9));
        GameObject.Find("Hatch").transform.localEulerAngles = new Vector3(0,0,-40);
        if(GameObject.Find("Houn4").GetComponent<SpriteTranslator>().enabled){
            hounActive = true;
        }else{
            hounActive = false;
        }
    }

        public override IEnumerator SequenceEnd(){
        yield return null;
        AO.MouseWaitIcon(true);
        // Holds the end of the sequence, with the wait icon shown, until the scene state load has
        // finished.
        while(SceneStatesController.stateLoading){
            yield return null;   
        }
    }
    public override void AfterExit(){
        AO.MouseWaitIcon(true);
        GameObject bullyActivated = GameObject.Find("WheelInTube");
        // Any nonzero local rotation of WheelInTube counts as a turned wheel. This test comes
        // before the Houn4 check, so it wins when both hold.
        if(bullyActivated.transform.localEulerAngles != Vector3.zero){
            SequenceController.Instance.StartSequence("AmmutEatenUpperLevel");
        }else if(hounActive){
        StartCoroutine(Houn4Active());
        }else{
        StartCoroutine(Success());
        }
    }

    /// <summary>
    /// Waits for loading again, then fades in, turns Houn4 right with its gun sprite and fires at
    /// the player, passing AmmutDestroyedNoDeathMenu along with the target.
    /// </summary>
    IEnumerator Houn4Active(){
        AO.MouseWaitIcon(true);
        while(SceneStatesController.stateLoading){
            yield return null;   
        }
        AO.MouseWaitIcon(true);
            AO.Instance.FadeIn(2);
            yield return new WaitForSeconds(2);
            AO.Instance.Face("Houn4",AO.FacingDir.Right);
            AO.ChangeSprite(GameObject.Find("Houn4"),"Houn-GunRight");
            yield return new WaitForSeconds(1);
            FireBlasterTimer hounFire = GameObject.Find("Houn4").GetComponent<FireBlasterTimer>();
            hounFire.SetTarget(AO.player,"AmmutDestroyedNoDeathMenu");
            hounFire.FireLaser();
    }
    
    /// <summary>
    /// Fades in, walks Ammut to BlasterOnGround, adds the blaster to the inventory and hides the
    /// one on the ground, then walks off without waiting while the screen fades. The state changes
    /// to MeetingMercsPart2 only after the 5-second wait.
    /// </summary>
    IEnumerator Success(){
        AO.MouseWaitIcon(true);
         AO.Instance.FadeIn(2);
         yield return new WaitForSeconds(2);
        yield return StartCoroutine(AO.Instance.AIWalkToPoint(GameObject.Find("BlasterOnGround").transform.position));
        AO.Instance.Face("Ammut",AO.FacingDir.Left);
         yield return null;
         yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
        Inventory.Instance.addinv("blaster");
        AO.TurnOffSprite("BlasterOnGround");
        AO.Instance.AIWalkToPointNoYield(new Vector2(-4419,27));
        AO.Instance.FadeOut(3);
        yield return new WaitForSeconds(5);
        GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.MeetingMercsPart2);
    }

}
