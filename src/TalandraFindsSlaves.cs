/*
 * Event sequence whose coroutine and SequenceEnd each only wait a single frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TalandraFindsSlaves : DefaultEventSequence
{
    
   
   private IEnumerator changemusic()
    {
        yield return null;
    }
   
   public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
