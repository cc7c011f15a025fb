/*
 * Plays an exterior cutscene. The scene's UFO1 object is scaled up, made visible and cloned three
 * times. All four UFOs and the exterior ship camera then glide to new positions over the same 35
 * seconds while the camera turns about its local y axis. After 30 seconds the screen and music
 * fade, and when the sequence exits the main menu level is loaded.
 */
using UnityEngine;
using System.Collections;

public class UFOsAroundEarth : DefaultEventSequence {

    IEnumerator setup(){
        GameObject cam = GameObject.Find("ExteriorShipCamera");
        Transform UFO = GameObject.Find("UFO1").transform;
        // The clones are made after this scaling and the Sphere01 renderer change, so UFO2 to UFO4
        // are instantiated with the tenfold scale and the visible sphere.
        UFO.localScale = new Vector3(10,10,10);
        UFO.position = new Vector3(10912,5690,1443);
        UFO.Find("Sphere01").renderer.enabled = true;
        GameObject UFO2 = Instantiate(UFO.gameObject) as GameObject;
        UFO2.transform.position = new Vector3(17721,-2718,1260);
        GameObject UFO3 = Instantiate(UFO.gameObject) as GameObject;
        UFO3.transform.position = new Vector3(552,-14291,1352);
        GameObject UFO4 = Instantiate(UFO.gameObject) as GameObject;
        UFO4.transform.position = new Vector3(552,-11291,0);
        // None of these moves is awaited, so all five run in parallel with the camera rotation,
        // and each lasts 35 seconds.
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO3.transform,new Vector3(7852,-13291,2352),35));
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO2.transform,new Vector3(12005,-13756,2401),35));
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO,new Vector3(10912,-12594,1043),35));
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO4.transform,new Vector3(13151,-14291,-651),35));
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(cam.transform,new Vector3(11388,0,1344),35));
       iTween.RotateTo( cam, iTween.Hash("y", 355, "islocal", true, "easetype", iTween.EaseType.linear  , "time", 35));
       // Waiting 30 of the 35 seconds starts the fade while the objects are still moving. The
       // closing 8-second wait outlasts the 7-second music fade.
       yield return new WaitForSeconds(30);
       AO.Instance.FadeOut(4);
       BackgroundMusic.Instance.FadeOutBackgroundMusic(7);
        yield return new WaitForSeconds(8);
    }

    public override IEnumerator SequenceEnd(){
        yield return null;
    }
    public override void AfterExit(){
        AO.LoadNewLevel("Bik_MainMenu");
    }

}
