/*
 * Swaps the interactive wall robot for the active Robot object and shakes it. A distortion effect
 * then plays, the robot walks to a fixed point, and two fountains burst with explosion sounds.
 * AfterExit marks the water main as broken and Gametron as in the robot body, then starts
 * SecurityCheckRobotRoom.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GametronOverride : DefaultEventSequence
{

    private IEnumerator swapbot()
    {
        yield return null;

        AO.TurnOffSpriteAndCollider("RobotWallInteractive");
        AO.TurnOffSpriteAndCollider("overrideunitOnGametronbot");
        AO.TurnOnSpriteAndCollider("Robot");
        AO.TurnOnSprite("RobotShadow");
        yield return StartCoroutine(shake());


    }


    private IEnumerator shakebotscreen()
    {
        // The shake is started without waiting, so the robot shakes while the distortion runs. The
        // walk only begins after the effect ends.
        StartCoroutine(shake());
        yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 2));
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(8919f, 0.2f, -121f), "Robot"));

        
        AO.PlayAudioClip("Sounds/smallexp");
        GameObject.Find("MiniFountain").particleSystem.Play();
        yield return new WaitForSeconds(0.5f);

        AO.PlayAudioClip("Sounds/smallexp");
        GameObject.Find("Fountain").particleSystem.Play();
    }

    private IEnumerator shake()
    {
        yield return new WaitForSeconds(1);

        iTween.ShakePosition(GameObject.Find("Robot"), new Vector3(5f, 0f, 5f), 2);
        // Waits slightly past the 2-second iTween shake, so a caller awaiting shake resumes after
        // it has finished.
        yield return new WaitForSeconds(2.1f);

        }


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        ObjectstatesSETCityTwo.Instance.waterMainBroke = true;
        ObjectstatesSETCityTwo.Instance.gametroninrobotbody = true;
        SequenceController.Instance.StartSequence("SecurityCheckRobotRoom");
    }
}
