/*
 * Event sequence with a pair of coroutines. One frees the camera from its limits and follow
 * target, sets clipping points at depth -10, hides Baste and warps the camera. The other undoes
 * each of those changes. On exit it starts AmmutDropsIn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmmutSpying : DefaultEventSequence
{
    private IEnumerator altercamlimit()
    {
        AO.Instance.DisableCameraLimit();
        AO.Instance.DisableCameraFollow();
        yield return null;
        ClippingPlanesController.Instance.SetClippings(new Vector2(1148.0f, -454.0f), new Vector2(1148.0f, -689.0f), new Vector2(1354.0f, -571.0f), new Vector2(946.0f, -573.0f), -10.0f);
        AO.TurnOffSprite("Baste");
        
        Transform cam = GameObject.Find("Main Camera").transform;
        // Only x and z change to 1150 and -580; the camera keeps its current height.
        AO.WarpMoveGlobal("Main Camera", new Vector3(1150.0f, cam.position.y, -580.0f));
        
    }
    
    /// <summary>
    /// Mirrors altercamlimit step for step, so a change added there needs its undo here.
    /// </summary>
    private IEnumerator returncamlimit()
    {
        ClippingPlanesController.Instance.DisableClippings();
        AO.Instance.EnableCameraLimit();
        AO.Instance.EnableCameraFollow();
        AO.TurnOnSprite("Baste");
        yield return null;
    }
    
    public override void AfterExit()
    {
        SequenceController.Instance.StartSequence("AmmutDropsIn");
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
