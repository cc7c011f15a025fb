/*
 * Runs the UFO abduction cutscene as one long timed coroutine. Start caches each scene object the
 * sequence touches, so startabduction needs Start to have run and every named object to exist. The
 * coroutine fades to black and hides the campers and fire. It then swaps Camera2d for Camera2d3d
 * and plays camera shakes, a light flicker through LightToggle, and the UFO with its beam. Finally
 * it fades out and loads AbductionRoomInteractive, with endTrigger guarding that last step.
 */
using UnityEngine;
using System.Collections;

public class abduction : DefaultEventSequence
{
    private GameObject fadeout;
    private GameObject maintheme;
    private GameObject cam;
    private GameObject camparticles;
    private GameObject micah;
    private GameObject ean;
    private GameObject bik;
    private GameObject fire;
    private GameObject dog;
    private GameObject bugparticles;
    private GameObject camera2d;
    private GameObject camera2d3d;
    private GameObject mainCamAni;
    private GameObject ufo;
    private SpriteTranslator ufoLight;
    private SpriteTranslator fadeArea;
    private GameObject ufoparticlebeam;
    private GameObject ufobeam;
    /// <summary>
    /// Set to true when the final fade-out begins; if it is already true by then, the fade-out and
    /// level load are skipped.
    /// </summary>
    public bool endTrigger;

    void Start()
    {
        fadeArea = GameObject.Find("2dFadeArea").GetComponent<SpriteTranslator>();
        ufoLight = GameObject.Find("2dUfoLight").GetComponent<SpriteTranslator>();
        fadeout = GameObject.Find("FadeOutToBlack");
        maintheme = GameObject.Find("Background Music");
        mainCamAni = GameObject.Find("Main Camera");
        cam = GameObject.Find("Cam");
        camparticles = GameObject.Find("CamMarshmallowParticles");
        micah = GameObject.Find("Micah");
        ean = GameObject.Find("Ean");
        bik = GameObject.Find("Bik");
        fire = GameObject.Find("Fire");
        dog = GameObject.Find("Dog");
        ufo = GameObject.Find("UFO");
        ufoparticlebeam = GameObject.Find("UFOParticleBeam");
        ufobeam = GameObject.Find("UFOBeam");
        bugparticles = GameObject.Find("BugsParticlesFlat");
        camera2d = GameObject.Find("Camera2d");
        camera2d3d = GameObject.Find("Camera2d3d");
    }

    public IEnumerator startabduction()
    {
        AO.gamePointer.SendMessage("MouseWaitIcon", true);
        AO.sounds.SendMessage("objectpickup");
        dog.GetComponent<AIFollowNew>().enabled = true;
        // The dog's follow AI gets one second after being enabled before the dog is told to follow
        // Bik.
        yield return new WaitForSeconds(1);
        AO.Instance.Follow("Dog", "Bik");

        fadeout.GetComponent<SpriteTranslator>().enabled = true;
        fadeout.animation.Play("FadeOutQuick");
        // iTween fades the music volume to zero over seven seconds alongside the fade animation;
        // this call does not block the coroutine.
        iTween.AudioTo(maintheme, new Hashtable(){{"volume", 0f},{"time", 7f}});

        // Polls each frame until FadeOutQuick stops playing, so the campers are disabled only
        // after the fade animation ends.
        while (fadeout.animation.isPlaying)
        {
            yield return 0;
        }

        yield return new WaitForSeconds(4);
        bik.GetComponent<SpriteTranslator>().enabled = false;
        cam.GetComponent<SpriteTranslator>().enabled = false;
        camparticles.GetComponent<ParticleSystem>().Stop();
        micah.GetComponent<SpriteTranslator>().enabled = false;
        ean.GetComponent<SpriteTranslator>().enabled = false;
        dog.GetComponent<SpriteTranslator>().enabled = false;
        fire.GetComponent<SpriteTranslator>().enabled = false;

        Transform fadeAreaTran = fadeArea.gameObject.transform;
        // Moves the fade area to x = 558 while keeping its current y and z.
        fadeArea.gameObject.transform.localPosition = new Vector3(558, fadeAreaTran.localPosition.y, fadeAreaTran.localPosition.z);
        fadeArea.enabled = true;

        AudioClip cricketsSound = Resources.Load("Sounds/Crickets") as AudioClip;
        // The crickets clip plays once at this object's position at 0.01 volume.
        AudioSource.PlayClipAtPoint(cricketsSound, transform.position, 0.01f);

        bugparticles.transform.localPosition = new Vector3(-51, -17.4f, -39);
        camera2d.camera.enabled = false;
        camera2d3d.camera.enabled = true;
        AO.Instance.FadeIn(3);

        yield return new WaitForSeconds(10);

        AudioClip abductionSequence = Resources.Load("Music/AbductionSequence") as AudioClip;
        GameObject backMus = GameObject.Find("Background Music");
        // Swaps the background clip for the abduction track and starts it; loop and volume are set
        // on the already playing source, so it plays once at 0.2 volume.
        backMus.GetComponent<AudioSource>().audio.clip = abductionSequence;
        backMus.audio.Play();
        backMus.audio.loop = false;
        backMus.audio.volume = 0.2f;
  
        mainCamAni.animation.Play("UFOCamShake");
        yield return new WaitForSeconds(2);

        mainCamAni.animation.Stop();

        yield return new WaitForSeconds(2);

        GameObject.Find("UFODustParticles").GetComponent<ParticleSystem>().Play();

        mainCamAni.animation.Play("UFOCamShake");

        yield return new WaitForSeconds(1);
        // Six toggles at half-second intervals flash the UFO light three times, ending with the
        // light off and the fade area on.
        LightToggle(true);
        yield return new WaitForSeconds(.5f);
        LightToggle(false);
        yield return new WaitForSeconds(.5f);
        LightToggle(true);
        yield return new WaitForSeconds(.5f);
        LightToggle(false);
        yield return new WaitForSeconds(.5f);
        LightToggle(true);
        yield return new WaitForSeconds(.5f);
        LightToggle(false);

        mainCamAni.animation.Stop();

        yield return new WaitForSeconds(3);

        ean.GetComponent<AIFollowNew>().enabled = true;
        ean.GetComponent<SpriteTranslator>().enabled = true;

        mainCamAni.animation.Play("UFOCamShake2");

        yield return new WaitForSeconds(5);

        ufo.GetComponent<SpriteTranslator>().enabled = true;
        ufoparticlebeam.GetComponent<ParticleSystem>().Play();
        LightToggle(true);

        yield return new WaitForSeconds(10);
        // The skip component on NextLevel is enabled ten seconds after the beam starts; the beam
        // then runs another 81 seconds.
        GameObject.Find("NextLevel").GetComponent<SkipToBriberioFromUFOAbduction>().enabled = true;
        yield return new WaitForSeconds(81);
        ufobeam.light.enabled = false;
        ufoparticlebeam.GetComponent<ParticleSystem>().Stop();

        // The fade-out and level load run only if endTrigger is still false, and setting it first
        // makes the load happen once.
        if (!endTrigger)
        {
            endTrigger = true;
            AO.Instance.FadeOut(3);
            yield return new WaitForSeconds(7);
            AO.LoadNewLevel("AbductionRoomInteractive");
        }
    }

    /// <summary>
    /// Keeps the UFO light and the fade area exclusive: on shows the light and hides the fade area,
    /// and off does the reverse.
    /// </summary>
    private void LightToggle(bool on)
    {
        if (on)
        {
            ufoLight.enabled = true;
            fadeArea.enabled = false;
        }
        else
        {
            ufoLight.enabled = false;
            fadeArea.enabled = true;
        }
    }
}
