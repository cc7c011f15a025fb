/*
 * Event sequence that defines only an empty end step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class talktalandraunderrubble : DefaultEventSequence
{


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }


}
