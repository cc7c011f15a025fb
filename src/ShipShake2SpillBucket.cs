/*
 * Sets off the engine-room accident. Tatenen and four objects are set to state 2, and a glitch
 * plays. The camera pans while the bucket tips, and 5 s later an explosion starts the fire. The
 * player then walks to a point and the lift controls are enabled.
 */
using System.Collections;
using UnityEngine;

public class ShipShake2SpillBucket : DefaultEventSequence
{
    #region Vars

    /// <summary>
    /// Null until Shake1 caches it; SpillGrow and FireGrow depend on Shake1 having run first.
    /// </summary>
    private SpriteTranslator spill;
    private SpriteTranslator fire;

    #endregion

    private IEnumerator Shake1()
    {
        SpriteTranslator bucket = GameObject.Find("Bucket").GetComponent<SpriteTranslator>();
        spill = GameObject.Find("Spill").GetComponent<SpriteTranslator>();
        fire = GameObject.Find("FireInEngineRoom").GetComponent<SpriteTranslator>();
        AO.Instance.StopPlayerCharacterMoving();        
        AO.WarpMoveGlobalAICharacter("Tatenen", new Vector2(746f,-516f));
        // Waits a frame after warping Tatenen before turning him left.
        yield return null;
        AO.Instance.Face("Tatenen", AO.FacingDir.Left);
        AO.SetObjectState("Tatenen", 2);
        AO.SetObjectState("MainEngines", 2);
        AO.SetObjectState("EngineHatch", 2);
        AO.SetObjectState("BreadSliceTatenenTable", 2);
        yield return StartCoroutine(ImageEffectsRenvevik.Instance.Glitch1());
        AO.Instance.DisableCameraFollow();
        // Camera following is turned off so the pan to x 729.9, z -586.7 keeps the current camera
        // height.
        StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(729.9f,Camera.main.transform.position.y,-586.7f), "Main Camera", 4f));
        yield return new WaitForSeconds(0.5f);
        AO.PlayAudioClip("Sounds/Blip2");
        bucket.gameObject.transform.localEulerAngles = new Vector3(90f,0f,0f);
        yield return new WaitForSeconds(0.5f);
        // With the previous wait, the explosion comes 5 s after the bucket tips.
        yield return new WaitForSeconds(4f);
        StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 1f));
        AO.PlayAudioClip("Sounds/Briberio/FireExplosionSound", 0.6f);
        GameObject.Find("Flames1").particleSystem.Play();
        AO.TurnOnTriggerCollider("FireInEngineRoom");
        ObjectstatesBriberio.Instance.fireStarted = true;
        yield return new WaitForSeconds(2f);
        // The camera goes back to following first, and the walk is awaited, so LiftControlsBottom
        // is enabled only on arrival.
        yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(2f));
        yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(577.55f,2f,-597.297f)));
        AO.TurnOnTriggerCollider("LiftControlsBottom");
    }

    /// <summary>
    /// Uses the fire cached by Shake1.
    /// </summary>
    private void FireGrow(Vector2 scale)
    {
        fire.scale = scale;
    }

    private void SpillGrow(Vector2 scale)
    {
        spill.scale = scale;
    }
}
