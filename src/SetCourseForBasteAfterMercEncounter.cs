/*
 * Plays the jump to Baste after the merc encounter. The computer view closes, the ship jumps while
 * Houn's ship passes, and the scene cuts to the Baste approach. UFOEncounter then shows a UFO
 * growing out of nothing and flying past. AfterExit resets the Baste farm state to Default and
 * loads BasteFarm.
 */
using System.Collections;
using UnityEngine;

public class SetCourseForBasteAfterMercEncounter : DefaultEventSequence
{
    private IEnumerator setup()
    {
        // Leaves the computer view first; the following 3 s wait covers the 2 s fades of picture
        // and both music tracks.
        ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_ExitNoMouseWait, string.Empty);
        AO.Instance.FadeOut(2f);
        AO.Instance.FadeOutBackgroundMusic(2f);
        AO.Instance.FadeOutBackgroundMusicTwo(2f);
        yield return new WaitForSeconds(3f);
        AO.camera2d.enabled = false;
        AO.Instance.FadeIn(2f);
        AO.Instance.ChangeBackgroundMusic("Music/BriberioPositiveJump");
        GameObject.Find("BriberioExterior").animation.Play("BriberioJumpMovement");
        GameObject shipCam = GameObject.Find("ExteriorShipCamera");
        shipCam.animation.Play("BriberioJumpCamera");
        BriberioFunctions.EnableExteriorShipCam();
        Transform hounsShip = GameObject.Find("HounsShipExterior").transform;
        // The same layer and sprite setup is repeated in UFOEncounter, since that scene reuses
        // this object.
        hounsShip.gameObject.layer = 16;
        hounsShip.transform.position = new Vector3(7009f,0.2f,859f);
        // It slides from x 7009 to 3837 while turning to local y -40, both with a time of 21. The
        // 16 s wait plus the 5 s fade inside the next 6 s wait end it behind black.
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(hounsShip, new Vector3(3837f,0.2f,859f), 21f));
        AO.TurnOnSprite("HounsShipExterior");
        iTween.RotateTo(hounsShip.gameObject, iTween.Hash("y", -40, "time", 21, "islocal", true));
        yield return new WaitForSeconds(16f);
        AO.Instance.FadeOut(5f);
        yield return new WaitForSeconds(6f);
        AO.TurnOffSprite("HounsShipExterior");
        AO.Instance.FadeIn(2f);
        // The jump sound plays reversed at 0.4 as the screen fades back in on the Baste approach.
        AO.PlayAudioClipReverse("Sounds/BriberioJumpSound", 0.4f);
        GameObject.Find("BasteBig").GetComponent<SpriteTranslator>().enabled = true;
        GameObject.Find("BriberioExterior").animation.Play("BriberioBasteApproach");
        shipCam.animation.Play("BriberioBasteApproachCamera");
        // 9 s of approach, then a 4 s fade and a 7 s music fade inside a 9 s wait. BasteBig's
        // SpriteTranslator is disabled and the ship exterior destroyed before the UFO scene
        // starts.
        yield return new WaitForSeconds(9f);
        AO.Instance.FadeOutBackgroundMusic(7f);
        AO.Instance.FadeOut(4f);
        yield return new WaitForSeconds(9f);
        GameObject.Find("BasteBig").GetComponent<SpriteTranslator>().enabled = false;
        Destroy(GameObject.Find("BriberioExterior"));
        // Awaited, so setup lasts about 43 s plus the UFO scene's 34 s.
        yield return StartCoroutine(UFOEncounter());
    }
    private IEnumerator UFOEncounter()
    {
        GameObject shipCam = GameObject.Find("ExteriorShipCamera");
        shipCam.transform.position = new Vector3(6964f,-5783f,1344f);
        shipCam.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
        Transform UFO = GameObject.Find("UFO1").transform;
        UFO.position = new Vector3(-3083f,-101662f,2419f);
        // Starts at zero scale so the UFO is invisible until the ScaleTo at 5 s grows it to 100
        // over 2 s.
        UFO.localScale = Vector3.zero;
        UFO.localEulerAngles = new Vector3(0f,270f,270f);
        UFO.Find("Sphere01").renderer.enabled = true;
        iTween.RotateBy(UFO.Find("Sphere01").gameObject, iTween.Hash("time", 27, "y", 0.5f, "islocal", true));
        Transform hounsShip = GameObject.Find("HounsShipExterior").transform;
        hounsShip.gameObject.layer = 16;
        hounsShip.position = new Vector3(7601f, -7591f, 1344f);
        hounsShip.localEulerAngles = new Vector3(90f,15f,0f);
        hounsShip.GetComponent<SpriteTranslator>().enabled = true;
        iTween.RotateTo(hounsShip.gameObject, iTween.Hash("y", 50, "time", 13, "islocal", true));
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(shipCam.transform, new Vector3(8244f, -5783f, 1344f), 27f));
        // The camera slides along x with a time of 27 while turning to local y 15 over 13 s.
        iTween.RotateTo(shipCam, iTween.Hash("time", 13, "y", 15, "islocal", true));
        AO.Instance.FadeIn(3f);
        AO.Instance.ChangeBackgroundMusic("Music/UFOEncounterInSpace", 1f, true);
        yield return new WaitForSeconds(5f);
        iTween.ScaleTo(UFO.gameObject, new Vector3(100f, 100f, 100f), 2f);
        yield return new WaitForSeconds(2f);
        // After growing, the UFO flies off for 15 s. Then a 3 s fade and an 11 s music fade play
        // inside the closing 12 s wait.
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO.transform, new Vector3(9460f,-16258f,2419f), 18f));
        yield return new WaitForSeconds(15f);
        AO.Instance.FadeOut(3f);
        AO.Instance.FadeOutBackgroundMusic(11f);
        yield return new WaitForSeconds(12f);
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    public override void AfterExit()
    {
        // Default is stored before LoadNewLevel, so it is in place when loading starts.
        AO.MouseWaitIcon(true);
        GlobalVariablesHolder.Instance.CurrentBasteFarmState = GlobalVariablesHolder.BasteFarmState.Default;
        AO.LoadNewLevel("BasteFarm");
    }
}
