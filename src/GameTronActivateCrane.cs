/*
 * Event sequence that, on exit, chains straight into ActivateGarbageCraneCon; its own coroutine
 * only waits a frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameTronActivateCrane : DefaultEventSequence
{
    
    private IEnumerator activatecrane()
    {
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
       SequenceController.Instance.StartSequence("ActivateGarbageCraneCon");
    }
}
