/*
 * Plays a scripted bridge cutscene as one long coroutine. Start caches the lights tagged
 * blinkingLight and the two aliens found by name, so Start must run before BeginSequence.
 * BeginSequence then does the following in order: it enables the lights, moves the camera over
 * this object and fades in bridge audio; it walks and animates the aliens through helper
 * coroutines, runs dialogue, and shakes the camera with explosions while an alert loop repeats;
 * finally it restores camera limits, disables the lights and hands control to the holding-cell
 * scene. The helpers are awaited with yield return StartCoroutine, so each walk finishes before
 * the next step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class BridgeScene1 : MonoBehaviour {
    GameObject[] lights;
    GameObject Alien2;
    GameObject Alien3;
    /// <summary>
    /// Keeps the PlayAlertSound loop running; set true when that loop starts and cleared by
    /// BeginSequence once the alert dialogue ends.
    /// </summary>
    bool alertPlaying;
    // Use this for initialization
    void Start () {
        // An empty result makes both light loops do nothing; a tagged object without
        // BlinkingConsoles makes GetComponent return null and the enable line throw.
        lights = GameObject.FindGameObjectsWithTag("blinkingLight");
        // GameObject.Find returns null when no active object has this name, and the animation
        // calls below would then get null.
        Alien2 = GameObject.Find("AlienBridge2");
        Alien3 = GameObject.Find("AlienBridge3");
    }
    public IEnumerator BeginSequence () {
        InteractionDialogue.activeFnName = "AlienBridgeSequence1";
        AO.inventory.ForceOff();
        foreach (GameObject lt in lights) {
            lt.GetComponent<BlinkingConsoles>().enabled = true;
        }
        AO.Instance.FadeOut(2);
        // The wait equals the fade length passed above, so the camera jump happens only after the
        // whole fade interval.
        yield return new WaitForSeconds(2);
        AO.Instance.DisableCameraFollow();
        // Only x and z come from this object and the camera keeps its height, so the view centres
        // on the bridge in the horizontal plane.
        Camera.main.transform.position = new Vector3(transform.position.x, Camera.main.transform.position.y,transform.position.z);
        AO.Instance.SetNewCameraFollowConstraints(4264,3671,1494,1010,true);
        ClippingPlanesController.Instance.MatchCamFollowLimits();
        // Resources.Load yields null for a missing path, and the as cast yields null for a
        // non-clip asset; audio is the legacy shortcut to this GameObject's AudioSource.
        AudioClip bridgeSounds = Resources.Load("Music/AlienBridgeSound") as AudioClip;
        audio.clip = bridgeSounds;
        // Starting at volume 0 and letting iTween.AudioTo ramp to 1 over 8 seconds fades the
        // bridge sound in while the aliens animate.
        audio.volume = 0.0f;
        audio.Play();
        Hashtable audioHash = new Hashtable();
        audioHash.Add ("volume",1.0f);
        audioHash.Add("time",8.0f);
        iTween.AudioTo(gameObject,audioHash);
        AO.Instance.Face("AlienBridge1", AO.FacingDir.Top);
        AO.Instance.Face("AlienBridge2", AO.FacingDir.Right);
        AO.Instance.Face("AlienBridge3", AO.FacingDir.Bottom);
        AO.Instance.PlayCharacterAnim(Alien2, "UFO_Alien_SidePush");
        AO.Instance.PlayCharacterAnim(Alien3, "UFO_Alien_FrontPush");
        AO.Instance.FadeIn(2);
        yield return new WaitForSeconds(2);

        // Alien2 stops its push animation before each walk and gets a new one after it: two
        // waypoints, a 2-second front push, a walk back, then side push; Alien1 then walks out and
        // back with 1-second pauses.
        AO.Instance.StopCharacterAnim(Alien2);
        yield return StartCoroutine(Alien2Pos2());
        AO.Instance.PlayCharacterAnim(Alien2,"UFO_Alien_FrontPush");
        yield return new WaitForSeconds(2);
        AO.Instance.StopCharacterAnim(Alien2);
        yield return StartCoroutine(Alien2OrigPos());
        AO.Instance.PlayCharacterAnim(Alien2,"UFO_Alien_SidePush");
        yield return StartCoroutine(Alien1Pos2());
        yield return new WaitForSeconds(1);
        yield return StartCoroutine(Alien1OrigPos());
        yield return new WaitForSeconds(1);
        AO.Instance.Face("AlienBridge1","Right");
        yield return null;

        //start speech
        AO.Instance.StopCharacterAnim(Alien3);
        // Each SpeakEvent is awaited, so the lines play strictly in the order of their second
        // argument.
        yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("AlienBridge1","1"));
        AO.Instance.StopCharacterAnim(Alien2);
        AO.Instance.Face("AlienBridge2","Left");
        yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("AlienBridge3","2"));
        yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("AlienBridge2","3"));
        AO.Instance.Face("AlienBridge1","Top");
        AO.Instance.Face("AlienBridge2","Right");
        yield return null;

        //ALERT
        AO.Instance.PlayCharacterAnim(Alien2, "UFO_Alien_SidePush");
        AO.Instance.PlayCharacterAnim(Alien3, "UFO_Alien_FrontPush");
        // The shake is 5 units on x and z, none on y, for 3 seconds; the 3.5-second wait after
        // each lets it finish with a 0.5-second gap.
        iTween.ShakePosition (Camera.main.gameObject,new Vector3(5.0f,0.0f,5.0f),3.0f);
        AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
        yield return new WaitForSeconds(3.5f);
        yield return null;
        iTween.ShakePosition (Camera.main.gameObject,new Vector3(5.0f,0.0f,5.0f),3.0f);
        AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
        yield return new WaitForSeconds(3.5f);
        // Not awaited, so the alert loop runs alongside the 5-second wait and the three speech
        // events that follow.
        StartCoroutine(PlayAlertSound());
        yield return new WaitForSeconds(5);
        yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("AlienBridge2","5"));
        yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("AlienBridge1","6"));
        yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("AlienBridge3","7"));

        // The loop checks the flag only after its current clip and 1-second pause, so the alert
        // can still sound briefly after this.
        alertPlaying = false;
        yield return new WaitForSeconds(1);

        //end
        Hashtable audioHash2 = new Hashtable();;
        audioHash2.Add ("volume",0.0f);
        audioHash2.Add("time",3.0f);
        iTween.AudioTo(gameObject,audioHash2);
        AO.Instance.FadeOut(3);
        yield return new WaitForSeconds(4);

        AO.Instance.SetNewCameraFollowConstraints(3067,2515,1322,999,true);
        ClippingPlanesController.Instance.MatchCamFollowLimits();
        AO.Instance.EnableCameraFollow();
        // Runs while the screen is faded out, between the camera reset and the scene handoff.
        EndSequence();
        SceneStatesController.Instance.OverrideStateName("HoldingCell","3");
        Camera.main.GetComponent<CameraFollowGeneric>().enabled = true;
        AO.controlcenter.GetComponent<UFOInternalFunctions>().HoldingCellPart2();  //trigger next scene since there are some movements on this scene 2
        yield return new WaitForSeconds(2);
        // By now the 3-second volume ramp to 0 is long over, so stopping the source is silent.
        audio.Stop();
        AO.Instance.FadeIn(2);
        yield return new WaitForSeconds(2);
        AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
        yield return StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(1.0f));
        yield return new WaitForSeconds(3);
    }
    /// <summary>
    /// Turns off BlinkingConsoles on every cached light, undoing the enable at the start of
    /// BeginSequence.
    /// </summary>
    void EndSequence() {

        foreach (GameObject lt in lights) {
            lt.GetComponent<BlinkingConsoles>().enabled = false;
        }
    }
    /// <summary>
    /// Each NPCWalkToPoint is awaited, so the second waypoint starts only after the first is
    /// reached.
    /// </summary>
    IEnumerator Alien2Pos2() {
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3 (4007f,2f,1270.9f),"AlienBridge2"));
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3 (4009.3f,3f,1257.3f),"AlienBridge2"));
    }

    IEnumerator Alien2OrigPos() {
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3 (4009.3f,2f,1269.9f),"AlienBridge2"));
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3 (4038f,3f,1269.9f),"AlienBridge2"));
    }

    IEnumerator Alien1Pos2() {
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3 (3931f,2f,1299.9f),"AlienBridge1"));
        // After arriving, Alien1 is turned to face Top again.
        AO.Instance.Face("AlienBridge1", AO.FacingDir.Top);
    }

    IEnumerator Alien1OrigPos() {
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3 (3930.1f,2f,1252.2f),"AlienBridge1"));
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3 (3898.7f,2f,1261.6f),"AlienBridge1"));
        AO.Instance.Face("AlienBridge1", AO.FacingDir.Top);
    }

    /// <summary>
    /// Repeats the clip, awaited through PlayAudioClipYield, plus a 1-second gap while alertPlaying
    /// is true.
    /// </summary>
    IEnumerator PlayAlertSound () {
        alertPlaying = true;
        while (alertPlaying) {
            yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/UFO Internal/AlertSoundBridgeAlien", 1.0f));
            yield return new WaitForSeconds(1);
        }
    }
}
