/*
 * Ends its sequence after one frame and adds no other behaviour.
 */
using System.Collections;

public class SetSetCourseDecide : DefaultEventSequence
{
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
