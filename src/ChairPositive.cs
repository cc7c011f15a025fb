/*
 * Event sequence with two coroutines. One knocks the Alien over to the right. The other waits a
 * frame and then turns the fan off through the TurnOnFan component on Sequences.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChairPositive : DefaultEventSequence
{
    
	private IEnumerator AlienTrips()
    {
        AO.CharacterFallOver("Alien", AO.fallDirection.right);
        yield return null;
    }    
    
    private IEnumerator turnofffan()
    {
        yield return null;
        GameObject.Find("Sequences").GetComponent<TurnOnFan>().TurnOffFan();
    }
    
    public override void AfterExit()
    {
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
