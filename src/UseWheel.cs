/*
 * Turns the wheel in the tube up or down, chosen by whether its local rotation is zero. Raise
 * rotates it to 90 degrees, drops the grate and upper stands, shakes the camera, moves the dirt,
 * and then picks an outcome from the TubeDoor and Houn4 sprites. Lower reverses the rotation, the
 * stands, the dirt and the sound. The wheel field is set in spinwheel and used by both branches.
 */
using UnityEngine;
using System.Collections;

public class UseWheel : DefaultEventSequence {

    GameObject wheel;
    
    IEnumerator spinwheel(){
        wheel = GameObject.Find("WheelInTube");
       // The comparison is exact, so only a wheel at zero rotation is raised and any other angle
       // sends it down.
       if(wheel.transform.localEulerAngles == Vector3.zero){
       yield return StartCoroutine(Raise()); 
        }else{
       yield return StartCoroutine(Lower()); 
        }
    }

    IEnumerator Raise(){
        SpriteTranslator door = GameObject.Find("TubeDoor").GetComponent<SpriteTranslator>();
    iTween.RotateTo( wheel, iTween.Hash("z", 90, "islocal", true  , "time", 2));
    yield return new WaitForSeconds(2);
    GameObject.Find("Grate").transform.position += new Vector3(0,-5,0);
    GameObject.Find("StandsUpper").transform.position += new Vector3(0,-5,0);
    GameObject.Find("Stands").transform.position = new Vector3(-4893,-10,-154);
    StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(2));
    AO.PlayAudioClip("Sounds/Briberio/DirtFill",1.0f);
            StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-4900,-3,-171),GameObject.Find("Dirt"),2));
    // When TubeDoor's SpriteTranslator is off, DirtInTube is switched on and scaled to (1,1) over
    // 1.3 seconds.
    if(!door.enabled){
        yield return new WaitForSeconds(0.5f);
        SpriteTranslator dirtInTube = GameObject.Find("DirtInTube").GetComponent<SpriteTranslator>();
        dirtInTube.enabled = true;
        StartCoroutine(dirtInTube.ChangeSpriteScaleLerp(new Vector2(1,1),1.3f));
    }

    yield return new WaitForSeconds(1.3f);
    
    // With the door sprite enabled, GuardEatenByChomper plays only if Houn4's sprite is still
    // enabled. With the door sprite disabled, CrushedBySand plays and the death menu opens one
    // second later.
    if(door.enabled){
      if( GameObject.Find("Houn4").GetComponent<SpriteTranslator>().enabled){
      yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("GuardEatenByChomper"));
      }
    }else{
      yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("CrushedBySand")); 
      yield return new WaitForSeconds(1);
      MainMenuEx2d.Instance.deathMenu();
    }


    }
    IEnumerator Lower(){
    iTween.RotateTo( wheel, iTween.Hash("z", 0, "islocal", true  , "time", 2));
    yield return new WaitForSeconds(2);
    GameObject.Find("Stands").transform.position = new Vector3(-4893,19.8f,-154);
    StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(2));
     StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-4900,-3,-361),GameObject.Find("Dirt"),2));
    AO.PlayAudioClipReverse("Sounds/Briberio/DirtFill",1.0f);
    yield return new WaitForSeconds(1.3f);
    // The grate and upper stands move back up by the same 5 units Raise took away, so a raise
    // followed by a lower leaves them where they started.
    GameObject.Find("Grate").transform.position += new Vector3(0,5,0);
    GameObject.Find("StandsUpper").transform.position += new Vector3(0,5,0);

    }
     public override IEnumerator SequenceEnd(){
          yield return null;
     }
     public override void AfterExit(){
        
     }
}
