/*
 * Switches from crawling in the vents to looking into a room through a vent. It saves the player's
 * position, fades out and takes the room from the clicked vent exit's name. It then moves the
 * camera to that room's fixed view and shows the player behind the vent. If the room may be
 * entered, the enter button is aligned. EnterRoom and ReenterVents read the InRoom value set here,
 * and ReenterVents warps back to the saved position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LookOutVent : DefaultEventSequence
{

    private IEnumerator look()
    {
        // Saving stays off while looking into a room; EnterRoom and ReenterVents turn it back on.
        SaveSystemV1.Instance.SetAllowSaving(false);

        // Stored as (x, z), the ground-plane coordinates, for ReenterVents to warp back to.
        ObjectstatesSETCityTwo.Instance.positionBeforeExit = new Vector2(AO.player.transform.position.x, AO.player.transform.position.z);
        
        AO.Instance.FadeOut(2);
        yield return new WaitForSeconds(2);
        ObjectstatesSETCityTwo.Instance.SetInVents(false);

        AO.Instance.DisableCameraFollow();
        // getBottomZPos measures the camera's current view, so the zoom must be reset before the
        // switch below calls it.
        CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);

        // The room is the active object's name with VentExitTo removed, e.g. VentExitToArmory
        // gives Armory.
        string lookatRoom = InteractionDialogue.activeObjectName;
        lookatRoom = lookatRoom.Replace("VentExitTo", string.Empty);

        ObjectstatesSETCityTwo.Instance.InRoom = lookatRoom;

        Vector2 camPos;

        // Camera x is fixed per room. z is 0 for some rooms; for the others a bottom edge goes
        // through getBottomZPos so the view's lower edge sits there.
        switch (lookatRoom)
        {
            case "Armory":
                {
                    camPos = new Vector2(10852, getBottomZPos(-130));
                    break;
                }
            case "RobotRoom":
                {
                    camPos = new Vector2(8773, getBottomZPos(-136));
                    break;
                }
            case "BossRoom":
                {
                    camPos = new Vector2(6521, 0);
                    break;
                }
            case "SecurityRoom":
                {
                    camPos = new Vector2(4747, getBottomZPos(-130));
                    break;
                }
            case "SpiderRoom":
                {
                    camPos = new Vector2(14231, 0);
                    break;
                }
            case "OfficeCupLighter":
                {
                    camPos = new Vector2(12591, 0);
                    break;
                }
            case "OfficeParty":
                {
                    camPos = new Vector2(19932, 0);
                    break;
                }
            case "OfficeWithRepairMan":
                {
                    camPos = new Vector2(21963, 0);
                    break;
                }

            // Any name not listed above uses x 17530 and z 0.
            default:
                {
                    camPos = new Vector2(17530, 0);
                    break;
                }
            
        }



        AO.TurnOnTriggerCollider(lookatRoom + "/RoomClickBlocker");
        
        AO.TurnOnSprite("BikBehindVent" + lookatRoom);

        // The camera's height y is kept; only x and z change.
        AO.WarpMoveGlobal("Main Camera", new Vector3(camPos.x, Camera.main.transform.position.y, camPos.y));
        yield return null;

        if (ObjectstatesSETCityTwo.Instance.CanEnterRoom(ObjectstatesSETCityTwo.Instance.InRoom))
        {
            GameObject.Find("EnterRoomButton").GetComponent<TextButtonBase>().Align();
        }
    }


    /// <summary>
    /// Turns a wanted bottom-edge z into a camera centre z by adding half the visible z span. For a
    /// view spanning z from -400 to 400 the offset is 400, so bottomPos -130 gives 270.
    /// </summary>
    private float getBottomZPos(float bottomPos)
    {
        float firstPos = AO.camera2d.ViewportToWorldPoint(new Vector3(0, 0, AO.camera2d.nearClipPlane)).z;
        float secondPos = AO.camera2d.ViewportToWorldPoint(new Vector3(0, 1, AO.camera2d.nearClipPlane)).z;

        float offSet = (secondPos - firstPos) / 2;

        float returnzpos = bottomPos + offSet;
        return returnzpos;
    }

    public override IEnumerator SequenceEnd()
    {
        AO.Instance.FadeIn(2);
        yield return new WaitForSeconds(2);
    }
}
