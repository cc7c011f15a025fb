/*
 * Sequence step that sets mallowsState to 3; its end step only waits one frame.
 */
using System.Collections;

public class allowgivemicahcomic : DefaultEventSequence
{
    public IEnumerator adjuststate()
    {
        Objectstates.Instance.mallowsState = 3;
        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
