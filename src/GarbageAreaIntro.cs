/*
 * Event sequence whose coroutine warps Talandra to (2354, -674), sets her rotation to (90, 90, 0)
 * and, one frame later, faces her left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GarbageAreaIntro : DefaultEventSequence
{

     private IEnumerator fliptalandra()
    {
        yield return null;
        AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(2354.0f, -674.0f));
        GameObject.Find("Talandra").transform.localEulerAngles = new Vector3(90.0f, 90.0f, 0.0f);
        
        yield return null;
        AO.Instance.Face("Talandra", AO.FacingDir.Left);
    }
    
	public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
