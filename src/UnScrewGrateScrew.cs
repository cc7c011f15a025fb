/*
 * Unscrews one grate screw in a zoomed view. The clicked screw wiggles, is disabled and adds one
 * to a shared tally. Once four screws are out, the zoom closes and the OpenGrate sequence starts.
 */
using UnityEngine;
using System.Collections;

public class UnScrewGrateScrew : DefaultEventSequence {

    IEnumerator unscrew(){
       AO.PlayAudioClip("Sounds/Unscrew");
        Transform screwTrans = InteractionDialogue.activeObject.transform;
        screwTrans.localEulerAngles = new Vector3(0,0,80); 
        yield return new WaitForSeconds(0.2f);
       screwTrans.localEulerAngles = new Vector3(0,0,0); 
        yield return new WaitForSeconds(0.2f);
       screwTrans.localEulerAngles = new Vector3(0,0,80); 
        yield return new WaitForSeconds(0.2f);
        // With its SpriteTranslator and collider off, this screw takes no further clicks, so each
        // screw adds one to the count.
        screwTrans.GetComponent<SpriteTranslator>().enabled = false;
        screwTrans.collider.enabled = false;
       ObjectstatesBriberio.Instance.HounsGrateScrews++;
    }

    public override IEnumerator SequenceEnd(){
        yield return null;
    }

    public override void AfterExit(){
        // The test is an exact match, so it fires only on the exit that brings the count to 4.
        if(ObjectstatesBriberio.Instance.HounsGrateScrews == 4){
        AO.EndZoomedObject("GrateHounsShipZoomed");
            AO.PlaySuccessSound();
            SequenceController.Instance.StartSequence("OpenGrate");
        }
    }
}
