/*
 * Stowaway state that allows saving, gives control to Talandra, changes the music, sets camera
 * limits and matches the clipping planes to them. It sets Talandra's object state to 2, and on a
 * fresh start it also places the ship container and its shadow. After loading, a fresh start runs
 * the camera intro coroutine, while a loaded save only makes the camera follow the landing bay
 * target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteOrbitingStation_TalandraStowaway : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "TalandraStowaway";
		SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        yield return null;
        AO.Instance.SwitchPlayerControl("Talandra");

        BackgroundMusic.Instance.ChangeBackgroundMusic("Music/TalandraStowsAway");
        AO.Instance.SetNewCameraFollowConstraints(755, -138, -345, -693, true);

        ClippingPlanesController.Instance.MatchCamFollowLimits();


        if (!SaveSystemV1.Instance.saveLoaded)
        {
            AO.WarpMoveGlobal("ShipContainer", new Vector3(979, 0, -497));
            AO.WarpMoveGlobal("ThugShipShadow", new Vector3(979, 0.3f, -622.5f));
        }


        AO.SetObjectState("Talandra", 2);


    }



    public override void AfterStateLoad()
    {

        if (!SaveSystemV1.Instance.saveLoaded)
        {
            StartCoroutine(afterStart());
         
        }
        else
        {
            StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("LandingBayCamFollow").transform, 0f));
        }

    }


    /// <summary>
    /// Frees the camera from following, limits and clippings, then jumps it to (-2089, 628) with
    /// time 0. It tweens the camera linearly over 13 s to x -2070, z 628 while a title line shows.
    /// Fading out at 11 s for 2 s ends with the tween at 13 s. After a further 3 s wait, the camera
    /// follows the thug in the ship, limits and clippings return, it fades in and the landing
    /// sequence starts.
    /// </summary>
    IEnumerator afterStart()
    {


        AO.MouseWaitIcon(true);
        AO.Instance.DisableCameraFollow();
        AO.Instance.DisableCameraLimit();
        ClippingPlanesController.Instance.DisableClippings();

        yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(-2089, 628), 0f));
        yield return null;
        Vector3 destination = new Vector3(-2070f, Camera.main.transform.position.y, 628f);
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("time", 13, "easetype", iTween.EaseType.linear, "position", destination));

        AO.MouseWaitIcon(true);

        AO.Instance.FadingTextLine("Baste orbit:\nSqueegmart Station");
        yield return new WaitForSeconds(11f);
        AO.Instance.FadeOut(2f);
        yield return new WaitForSeconds(3f);
        yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("ThugInShip").transform, 0f));

        AO.Instance.EnableCameraLimit();

        ClippingPlanesController.Instance.MatchCamFollowLimits();

        AO.Instance.FadeIn(2f);

        SequenceController.Instance.StartSequence("ShipLands");
    }

}
