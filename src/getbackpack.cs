/*
 * Sequence step that calls AO.DisableActiveObject; its end step only waits one frame.
 */
using System.Collections;

public class getbackpack : DefaultEventSequence
{

    public IEnumerator turnOffBackpack()
    {
        AO.DisableActiveObject();
        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

}
