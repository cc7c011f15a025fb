/*
 * An event sequence whose only override is a SequenceEnd that yields one frame.
 */
using System.Collections;
using UnityEngine;

public class EnterMeridianFirstTime : DefaultEventSequence
{
   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }
}
