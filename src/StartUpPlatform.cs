/*
 * Puts three characters on the washer platform and rides it up. Follow mode ends, each character
 * walks to a washerPlatPos marker, all face up and are attached to the platform. The platform then
 * rises while the screen fades and is finally warped to z 3000.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartUpPlatform : DefaultEventSequence
{

    /*
     On Wash platform when going up for first time
     */

    private IEnumerator stopfollowing()
    {
        yield return null;
        AO.Instance.FollowModeOff("Bik");
        AO.Instance.FollowModeOff("Talandra");

        // The player's and Bik's walks are not awaited. Only Talandra's walk is awaited before the
        // half-second pause.
        AO.Instance.AIWalkToPointNoYield(GameObject.Find("washerPlatPos2").transform.position);
        AO.Instance.NPCWalkToPointNoYield(GameObject.Find("washerPlatPos3").transform.position, "Bik");

        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(GameObject.Find("washerPlatPos1").transform.position, "Talandra"));
        yield return new WaitForSeconds(0.5f);
        AO.Instance.Face("Bik", AO.FacingDir.Top);
        AO.Instance.Face("Talandra", AO.FacingDir.Top);
        AO.Instance.Face("Ammut", AO.FacingDir.Top);
        yield return null;

        Transform[] chars = new Transform[] { AO.player.transform, GameObject.Find("Bik").transform, GameObject.Find("Talandra").transform };
        MoveWasherPlatform.AttachCharacterToWasherPlatform(chars);
    }

    private IEnumerator RidePlatform()
    {
        // The rise is started without waiting. After the 3-second fade plus 0.4 seconds, the
        // platform is warped to (331, 0.2, 3000) while the screen is dark.
        StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(331, 580), GameObject.Find("washerplatform"), 4));

        AO.Instance.FadeOut(3);
        AO.PlayAudioClipReverse("Sounds/SETCityTwo/washerDown", 1);

        yield return new WaitForSeconds(3.4f);

        AO.WarpMoveGlobal("washerplatform", new Vector3(331, 0.2f, 3000f));

        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
    }
}
