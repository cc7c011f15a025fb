/*
 * Leaves the room view and returns to the vents. It hides the enter button, fades out and warps
 * the player to the position LookOutVent saved. It then restores unlimited camera follow at
 * regular zoom and removes the sprite of the player behind the vent. Saving is re-enabled after
 * the fade-in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReenterVents : DefaultEventSequence
{

    private IEnumerator reenter()
    {

        TextButtonBase roomEnterButton = GameObject.Find("EnterRoomButton").GetComponent<TextButtonBase>();
        // Hide is only called when the button is not already hidden.
        if(!roomEnterButton.hidden) roomEnterButton.Hide();

        AO.Instance.FadeOut(2);
        yield return new WaitForSeconds(2.1f);


        AO.WarpMoveGlobalPlayerCharacter(ObjectstatesSETCityTwo.Instance.positionBeforeExit);

        AO.Instance.EnableCameraFollow();
        
        AO.Instance.DisableCameraLimit();
        CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
        yield return null;

        AO.TurnOffSprite("BikBehindVent" + ObjectstatesSETCityTwo.Instance.InRoom);
        ObjectstatesSETCityTwo.Instance.SetInVents(true);

        AO.Instance.FadeIn(2);
        yield return new WaitForSeconds(2.1f);

        SaveSystemV1.Instance.SetAllowSaving(true);
    }


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
