/*
 * Covers powering off the boss room's sensor floor. It closes the BossRoomPower zoomed view and
 * points the camera at the boss desk under the boss room vent's limits. It then turns off the
 * floor and its two alarm triggers. Finally it returns the camera to the player under the security
 * room vent's limits and zoom.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerOffField : DefaultEventSequence
{


    public IEnumerator turnoffoverlay()
    {
        yield return null;
        AO.EndZoomedObject("BossRoomPower");
        
    }


    private IEnumerator setcam()
    {
        // The follow target switches with a time argument of 0 and is awaited before the boss room
        // limits and zoom are applied.
        yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("BossDesk").transform, 0));
        VentOptions roomVentOptions = GameObject.Find("BossRoom/Vent").GetComponent<VentOptions>();

        AO.Instance.EnableCameraFollow();
        AO.Instance.SetNewCameraFollowConstraints(roomVentOptions.rightLimit, roomVentOptions.leftLimit, roomVentOptions.topLimit, roomVentOptions.bottomLimit, roomVentOptions.limitCamera);
        CameraZoom.Instance.SetCamera2DZoomeLevel(roomVentOptions.zoomLevel);

    }

    private IEnumerator resetcam()
    {
        // The limits and zoom are restored first. The follow target then moves back to the player
        // with a time of 0.1.
        VentOptions roomVentOptions = GameObject.Find("SecurityRoom/Vent").GetComponent<VentOptions>();
        AO.Instance.EnableCameraFollow();
        AO.Instance.SetNewCameraFollowConstraints(roomVentOptions.rightLimit, roomVentOptions.leftLimit, roomVentOptions.topLimit, roomVentOptions.bottomLimit, roomVentOptions.limitCamera);
        CameraZoom.Instance.SetCamera2DZoomeLevel(roomVentOptions.zoomLevel);
        
        yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform, 0.1f));
    }

    private IEnumerator fieldoff()
    {
        yield return null;
        // The SensorFloor sprite and collider go off together with both alarm trigger colliders.
        AO.TurnOffSpriteAndCollider("SensorFloor");
        AO.TurnOffTriggerCollider("BossFloorAlarm");
        AO.TurnOffTriggerCollider("BossFloorAlarm2");
    }


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
