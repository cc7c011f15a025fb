/*
 * Moves the Scrate object toward (14299, -15) with a time argument of 2 and waits for the move.
 * SequenceEnd only yields one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnterScrateRoom : DefaultEventSequence
{

    private IEnumerator movescrate()
    {
       yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(14299,-15),GameObject.Find("Scrate"),2));
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
