/*
 * Station explosion sequence. Its coroutines stop Bik following and walk him to a point, shake the
 * screen with sound twice, drop Ammut through a holed air duct and disable that character, then
 * hand control to Bik. On exit it switches to the Bik corridor state and autosaves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class explosiononstation : DefaultEventSequence
{
    IEnumerator shakeship()
    {
        AO.Instance.FollowModeOff("Bik");
        AO.Instance.Face("Ammut", AO.FacingDir.Bottom);
        yield return null;
        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(1353f, 0f, -141f), "Bik"));
        yield return new WaitForSeconds(1f);
        AO.PlayAudioClip("Sounds/ShipShakeBriberio");
        yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 2f));
    }

    IEnumerator secondshake()
    {
        AO.PlayAudioClip("Sounds/ShipShakeBriberio");
        yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 2f));
    }

    IEnumerator falldown()
    {
        // The intact duct is swapped for the holed one before Ammut moves towards (1263, 5, -241).
        // Once the move completes, Ammut is disabled and the duct blocker is put on the grid.
        AO.TurnOffSpriteAndCollider("AirDuct");
        AO.TurnOnSprite("AirDuctOverlay");
        AO.TurnOnSpriteAndCollider("AirDuctWithHole");
        AO.Instance.StopAIMoving("Ammut");
        AO.Instance.Face("Bik", AO.FacingDir.Left);
        AO.PlayAudioClip("Sounds/shortblip");
        yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(1263f, 5f, -241f), "Ammut", 0.5f));
        AO.TurnOffSprite("AirDuctOverlay");
        AO.DisableCharacter("Ammut");
        AO.EnableGridObstacle("AirDuctBlocker");
    }

    IEnumerator thirdshake()
    {

        // This effect is not awaited, so the 1 s distortion plays while control passes to Bik and
        // the 1.5 s wait counts down.
        StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 1f));
        AO.PlayAudioClip("Sounds/ShipShakeBriberio");

        AO.Instance.SwitchPlayerControl("Bik");
        yield return new WaitForSeconds(1.5f);

    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {

        SceneStatesController.Instance.SetState("SwitchToBikInCorridor");
        SaveSystemV1.Instance.AutoSaveNoYield("BikOnASpaceStation");

    }


}
