/*
 * Event sequence that, on exit, starts the timeline of the ChaseSequenceMainTimeLine component on
 * the ChaseArea object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstChaseSeq : DefaultEventSequence
{

    private IEnumerator ChaseSeq()
    {
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }


    public override void AfterExit()
    {
        GameObject.Find("ChaseArea").GetComponent<ChaseSequenceMainTimeLine>().BeginTimeLine();
    }
}
