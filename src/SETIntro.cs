/*
 * Plays the intro over planet SET. The planet turns while the exterior ship camera slides from
 * height 7000 to 5000 and a "Planet SET" caption appears. After the picture and music fade,
 * AfterExit loads the SETCityTwo level with "TortureScene".
 */
using System.Collections;
using UnityEngine;

public class SETIntro : DefaultEventSequence
{
    private IEnumerator intro()
    {
        ScanLines.Instance.StartScan();
        StartCoroutine(AO.ChangeGlobalMusic("Music/SETIntro", 1f, 2f, true));
        Transform setBig = GameObject.Find("SETBig").transform;
        AO.TurnOnSprite("SETBig");
        setBig.localEulerAngles = new Vector3(90f, 0f, 0f);
        // The 2D camera is switched off here while the exterior ship camera is shown.
        AO.camera2d.enabled = false;
        GameObject shipCam = GameObject.Find("ExteriorShipCamera");
        BriberioFunctions.EnableExteriorShipCam();
        shipCam.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
        shipCam.transform.position = new Vector3(4521f, 7000f, 1555f);
        yield return null;
        // Linear turn to z 8 over 14 s; the camera move runs alongside with a time argument of 18.
        iTween.RotateTo(setBig.gameObject, iTween.Hash("time", 14, "z", 8, "easetype", iTween.EaseType.linear));
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(shipCam.transform, new Vector3(4521f, 5000f, 1555f), 18f));
        yield return new WaitForSeconds(2f);
        // The caption appears at 2 s. The 12 s wait puts the fade at 14 s, and the last 6 s cover
        // the 4 s music fade, for about 20 s in all.
        AO.Instance.fadingText.StartFadingText("Planet SET", 4f, 3f, TextButtonBase.HorzAlignment.Left, TextButtonBase.VertAlignment.Bottom, 15f, 15f);
        yield return new WaitForSeconds(12f);
        AO.Instance.FadeOut(2f);
        AO.Instance.FadeOutBackgroundMusic(4f);
        yield return new WaitForSeconds(6f);
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    public override void AfterExit()
    {
        AO.LoadNewLevel("SETCityTwo", "TortureScene");
    }
}
