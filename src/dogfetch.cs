/*
 * Picks the fetch branch: inside the camp it runs dogfetchPositive, otherwise dogfetchNegative,
 * and waits for that inner sequence to finish.
 */
using System.Collections;
using UnityEngine;

public class dogfetch : DefaultEventSequence
{
    public IEnumerator decide()
    {
        if (Objectstates.Instance.incamp)
        {
            yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("dogfetchPositive"));
        }
        else
        {
            yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("dogfetchNegative"));
        }
        yield return null;
    }
}
