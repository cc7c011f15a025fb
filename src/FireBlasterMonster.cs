/*
 * An event sequence whose only override is a SequenceEnd that yields one frame.
 */
using System.Collections;

public class FireBlasterMonster : DefaultEventSequence
{
   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }
}
