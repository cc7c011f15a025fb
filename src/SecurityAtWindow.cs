/*
 * Sequence with no steps of its own. SequenceEnd only yields one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SecurityAtWindow : DefaultEventSequence
{

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
