/*
 * Plays Bik eating a cooked marshmallow. The player is stopped and faces down while the 2D camera
 * zooms, widens and moves above the player. A large marshmallow sprite rises, plays its eating
 * animation, drops away and is hidden. Bik then shakes with walking disabled while zoom, field of
 * view and camera position are restored from their stored previous values. Finally the cooked
 * marshmallow is removed from the inventory.
 */
using System.Collections;
using UnityEngine;
public class bikeatmarshmallow : DefaultEventSequence
{

    private IEnumerator eatmallow()
    {
        AO.Instance.StopPlayerCharacterMoving();
        yield return null;
        AO.Instance.Face("Bik", AO.FacingDir.Bottom);
        AO.PlayAudioClip("Sounds/CampScene/zoomSound");

        StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(3, 4));
        // The camera target is the player's x and z plus 25 on z; the Vector2's y slot carries the
        // z value.
        Vector2 newPos = new Vector2(AO.player.transform.position.x, AO.player.transform.position.z + 25);
        StartCoroutine(CameraZoom.Instance.FOVCameraOverTime(2, 5));
        yield return StartCoroutine(AO.Instance.MoveTwoDCameraToVector2(newPos, 3));

        AO.TurnOnSprite("BikLARGEMallow");
        var mallow = AO.player.transform.Find("BikLARGEMallow");
        mallow.transform.position = new Vector3(mallow.position.x, mallow.transform.position.y, mallow.position.z);
        // The rise is started without waiting; the 2.2-second wait below lets most of its three
        // seconds pass before the eating animation starts.
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(mallow, new Vector2(mallow.position.x, mallow.position.z + 10), 3));
        yield return new WaitForSeconds(2.2f);
        AO.Instance.TalkingAnimate(true, AO.player);
        mallow.GetComponent<SpriteAnimationTranslator>().PlayAnim("ArmEatingMallow");
        AO.PlayAudioClip("Sounds/CampScene/BikEatMallow");
        yield return new WaitForSeconds(1);
       
        AO.Instance.TalkingAnimate(false, AO.player);
        // Lowers the marshmallow to y = 8 and 10 units back on z over two seconds, and waits for
        // the move before hiding it.
        yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(mallow.position.x, 8, mallow.position.z - 10), mallow.gameObject, 2));
        AO.TurnOffSprite("BikLARGEMallow");
        AO.Instance.DisablePlayerCharacterWalking();
        iTween.ShakePosition(AO.player, new Vector3(1, 0, 1), 2.5f);
        AO.PlayAudioClip("Sounds/BikExcited");
        StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(3, CameraZoom.Instance.Previous2DCamZoomAmnt));
        StartCoroutine(CameraZoom.Instance.FOVCameraOverTime(3, CameraZoom.Instance.PreviousFOVSetting));
        StartCoroutine(AO.Instance.Move2dCameraBackToMainCam(3));
        // The 3.1-second wait outlasts the three-second restore coroutines above before walking is
        // turned back on.
        yield return new WaitForSeconds(3.1f);
        AO.Instance.EnablePlayerCharacterWalking();
        AO.inventory.loseinv("marshmallowCooked");
    }
}
