/*
 * Plays Talandra's button-push scene, then returns to the station state. Her debris is hidden
 * before the sequence runs. A separate TalandraPushButton sprite takes her place for a zoomed
 * animation. The closing fade restores every sprite and the zoom, and SequenceEnd switches to
 * PartTwoInsideStation and resumes music.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TalandraTalkToMool : DefaultEventSequence
{
    public override void SequencePreload()
    {
        AO.TurnOffSprite("DebrisOnTalandra");
    }
    
    private IEnumerator playani()
    {
        yield return StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(CameraZoom.CameraZoomLevels.close, 1.0f));
        // The button-push sprite is moved to the player's position before the swap, so it appears
        // where the hidden sprite stood.
        AO.WarpMoveGlobal("TalandraPushButton", AO.player.transform.position);
        AO.TurnOffSprite("Talandra");
        AO.TurnOnSprite("TalandraPushButton");
        AO.Instance.PlaySpriteAnimation("TalandraPushButton", "TalandraPushButton");
        yield return new WaitForSeconds(2.0f);
        AO.Instance.StopSpriteAnimation("TalandraPushButton");
    }
    
    private IEnumerator switchstate()
    {
        AO.Instance.SetNewCameraFollowConstraints(2662.0f, 1729.0f, -398.0f, -764.0f, true);
        Transform baste = GameObject.Find("Baste").transform;
        // Only x changes, to 900; y and z are kept.
        baste.transform.position = new Vector3(900.0f, baste.position.y, baste.position.z);
        yield return null;
    }
    
    private IEnumerator endscene()
    {
        AO.Instance.FadeOut(2.0f);
        BackgroundMusic.Instance.FadeOutBackgroundMusicTwo(2.0f);
        yield return new WaitForSeconds(2.0f);
        // Zoom and sprites are reset only after the 2-second fade, while the screen is dark.
        CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
        AO.TurnOnSprite("DebrisOnTalandra");
        AO.TurnOffSprite("TalandraPushButton");
        AO.TurnOnSprite("Talandra");
        BackgroundMusic.Instance.StopBackgroundMusicTwo();
    }

	public override IEnumerator SequenceEnd()
    {
        yield return null;
        SceneStatesController.Instance.SetState("PartTwoInsideStation");
        BackgroundMusic.Instance.ResumeBgmOne();
        BackgroundMusic.Instance.FadeInBackgroundMusic(2.0f);
        AO.TurnOnTriggerCollider("Talandra");
    }
}
