/*
 * Abduction cutscene at the camp. EndSceneSequence chains a glitch effect, a scan, a particle beam
 * over the player, a camera pan and a UFO fly-away, awaiting each coroutine in turn; the closing
 * shake and UFO shrink are started without waiting. AfterExit starts the fades and EndLevel, which
 * loads AbductionRoomInteractive after 8 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnterCampSiteForAbduction : DefaultEventSequence 
{
    #region Sequence (Main Logic)
    private IEnumerator EndSceneSequence()
    {
        AO.TurnOffSprite("AlienInDark");//turn down what idle sprite would be there
        GameObject.Find("2dFadeArea").GetComponent<SpriteTranslator>().spriteColor = new Color(1f, 1f, 1f, 0.7f);
        AO.PlayAudioClip("Sounds/CampScene/CropCircleAppear");
        yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 1.5f));
        ScanLines.Instance.StartScan();
        yield return new WaitForSeconds(2f);
        GameObject UFOBeam = GameObject.Find("UFOParticleBeam2");

        // Moves the beam only in x, so it sits over the player. Its y and z stay where the scene
        // placed them.
        UFOBeam.transform.position = new Vector3(AO.player.transform.position.x, UFOBeam.transform.position.y, UFOBeam.transform.position.z);
        UFOBeam.particleSystem.enableEmission = true;
        UFOBeam.particleSystem.Play();
        AO.PlayAudioClip("Sounds/CampScene/AlienBeamCampSite");
        yield return new WaitForSeconds(.5f);
        AO.TurnOnSprite("UFO2");
        AO.Instance.DisableCameraFollow();
        // Keeps the camera's x and y and changes only z, to 1232.31, for the 4-second move.
        Vector3 newPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y,1232.31f);
        yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(newPos, "Main Camera", 4f));
        // The UFO target is 10 past the camera in x, at height 15, and 25 beyond the new z. For
        // example, camera x 700 gives the point (710, 15, 1257.31).
        yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(newPos.x + 10f, 15f, newPos.z + 25f), "UFO2", 1f));
        AO.PlayAudioClip("Sounds/CampScene/UFOFlyAway");
        GameObject.Find("UFOBlinkInDistance").particleSystem.Play();
        yield return new WaitForSeconds(.2f);
        StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(1.2f));
        GameObject.Find("UFO2").GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(Vector2.zero, 1.2f);
    }
    #endregion
    #region Sequence End
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    #endregion
    #region After Exit
    public override void AfterExit()
    {
        AO.MouseWaitIcon(true);
        AO.Instance.FadeOut(3f);
        AO.Instance.FadeOutBackgroundMusic(5f);
        StartCoroutine(EndLevel());
    }//script was here
    #endregion

    #region Helper
    private IEnumerator EndLevel()
    {
        // The 8-second wait is longer than the 3 and 5 seconds passed to the fade calls in
        // AfterExit.
        yield return new WaitForSeconds(8f);
        AO.LoadNewLevel("AbductionRoomInteractive");
    }

    #endregion

}
