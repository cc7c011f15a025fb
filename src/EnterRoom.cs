/*
 * Moves the player out of the vents into the room stored in InRoom. It fades out, clears the
 * vent-view state and warps the player below that room's vent. It then applies the camera limits
 * and zoom from the vent's VentOptions. SequenceEnd fades back in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnterRoom : DefaultEventSequence
{

    private IEnumerator enter()
    {
        SaveSystemV1.Instance.SetAllowSaving(true);

        // The vent is looked up before the fade so its position and VentOptions can be read after
        // the wait. The path is built from InRoom, e.g. "SecurityRoom/Vent".
        GameObject vent = GameObject.Find(ObjectstatesSETCityTwo.Instance.InRoom + "/Vent");

        AO.Instance.FadeOut(2f);
        GameObject.Find("EnterRoomButton").GetComponent<TextButtonBase>().Hide();
        yield return new WaitForSeconds(2.1f);

        ObjectstatesSETCityTwo.Instance.SetInVents(false);
        
        Vector3 movePos =  vent.transform.position;

        AO.TurnOffTriggerCollider(ObjectstatesSETCityTwo.Instance.InRoom + "/RoomClickBlocker");
        
        AO.TurnOffSprite("BikBehindVent" + ObjectstatesSETCityTwo.Instance.InRoom);

        // The player lands 25 units below the vent on z, e.g. a vent at z -100 puts the player at
        // z -125. The vent's y is not used.
        AO.WarpMoveGlobalPlayerCharacter(new Vector2(movePos.x, movePos.z -25));
        // One frame passes after the warp before the player is turned to face down.
        yield return null;
        AO.Instance.Face(AO.player.name, AO.FacingDir.Bottom);

        VentOptions roomVentOptions = vent.GetComponent<VentOptions>();
        
        AO.Instance.EnableCameraFollow();
        AO.Instance.SetNewCameraFollowConstraints(roomVentOptions.rightLimit, roomVentOptions.leftLimit, roomVentOptions.topLimit, roomVentOptions.bottomLimit, roomVentOptions.limitCamera);
        CameraZoom.Instance.SetCamera2DZoomeLevel(roomVentOptions.zoomLevel);

        // Only the security room needs extra switching: the inside monitors become clickable and
        // the from-vent monitor trigger is turned off.
        switch(ObjectstatesSETCityTwo.Instance.InRoom)
        {
            case "SecurityRoom":
            AO.TurnOnTriggerCollider("SecurityRoomMonitors");
            AO.TurnOffTriggerCollider("SecurityRoomMonitorsFromVent");
            break;
        }
        
    }

    public override IEnumerator SequenceEnd()
    {
        AO.Instance.FadeIn(2f);
        yield return new WaitForSeconds(2f);
    }
}
