/*
 * Sets usedMop to true and startedTimer to false in the shared object state, then yields one
 * frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MopOnWindow : DefaultEventSequence
{

    public IEnumerator useMop()
    {
        ObjectstatesSETCityTwo.Instance.usedMop = true;
        ObjectstatesSETCityTwo.Instance.startedTimer = false;
        yield return null;
    }


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
