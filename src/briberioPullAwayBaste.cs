/*
 * Plays the cutscene of the Briberio pulling away from the planet. The big Baste sprite is shown,
 * the 2D camera is switched off, and the exterior ship camera plays its animation under new music
 * before everything fades. On exit the story state held in stateToLoad is applied and the screen
 * fades back in.
 */
using UnityEngine;
using System.Collections;

public class briberioPullAwayBaste : DefaultEventSequence {

    /// <summary>
    /// Being static, this keeps its value across scenes. Start resets it to BikBriberioGotoSET
    /// unless a save was loaded, in which case any earlier value stays.
    /// </summary>
    public static GlobalVariablesHolder.BriberioState stateToLoad = GlobalVariablesHolder.BriberioState.BikBriberioGotoSET;

    void Start(){
        if(!SaveSystemV1.Instance.saveLoaded){
        stateToLoad = GlobalVariablesHolder.BriberioState.BikBriberioGotoSET;
        }
    }

   IEnumerator action(){
         AO.TurnOnSprite("BasteBig");

       GameObject.Find("BasteBig").transform.localEulerAngles = new Vector3(90,0,0);
       AO.camera2d.enabled = false;
       AO.Instance.ChangeBackgroundMusic("Music/BriberioShortCut",1,true);
       GameObject.Find("BriberioExterior").animation.Play("BriberioMoveAwayFromPlanet");
       GameObject shipCam = GameObject.Find("ExteriorShipCamera");
       shipCam.animation.Play("BriberioMoveAwayFromPlanetCam");
       BriberioFunctions.EnableExteriorShipCam();
       // The animation gets 12 seconds. The following 9-second wait covers the 3-second fade and
       // the 7-second music fade before the sprite and ship camera are turned off.
       yield return new WaitForSeconds(12);
       AO.Instance.FadeOutBackgroundMusic(7);
       AO.Instance.FadeOut(3);
        yield return new WaitForSeconds(9);
       AO.TurnOffSprite("BasteBig");
       BriberioFunctions.DisableExteriorShipCam();

    }

     public override IEnumerator SequenceEnd(){
        yield return null;
     }
     public override void AfterExit(){
        StartCoroutine(loadnewstate());
     }

     IEnumerator loadnewstate(){
          AO.MouseWaitIcon(true);
         GlobalVariablesHolder.Instance.SetBriberioState(stateToLoad);
         yield return null;
         AO.Instance.FadeIn(3);
         yield return new WaitForSeconds(4);
        // The wait icon is cleared only if no other sequence has started in the meantime.
        if(!SequenceController.Instance.sequenceRunning){
        AO.MouseWaitIcon(false);
        }
     }
}
