/*
 * Puts Houn3 back on patrol by calling StartPatrolling on the AdventureAIPatrol of Houn3Target.
 */
using System.Collections;
using UnityEngine;

public class PutDownRegularBrownie : DefaultEventSequence
{
    private IEnumerator GoBackPatrol()
    {
        GameObject.Find("Houn3Target").GetComponent<AdventureAIPatrol>().StartPatrolling();
        yield return null;
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
