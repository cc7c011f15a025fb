/*
 * Event sequence that does nothing itself and, on exit, starts the explosiononstation sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class beginparttwo : DefaultEventSequence
{

    private IEnumerator next()
    {
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        SequenceController.Instance.StartSequence("explosiononstation");
    }
}
