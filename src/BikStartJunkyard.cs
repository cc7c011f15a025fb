/*
 * An event sequence whose only override is a SequenceEnd that yields one frame and does nothing
 * else.
 */
using System.Collections;

public class BikStartJunkyard : DefaultEventSequence
{
   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }
}
