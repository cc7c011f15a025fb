/*
 * Event sequence whose only own code is a one-frame SequenceEnd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TalkToAlien : DefaultEventSequence
{
   
        
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    
}
