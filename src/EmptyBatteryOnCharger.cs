/*
 * Event sequence whose coroutine trades the LifterBatteryEmpty inventory item for
 * LifterBatteryFull and then waits one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EmptyBatteryOnCharger : DefaultEventSequence
{
    private IEnumerator swapinvitems()
    {
        Inventory.Instance.tradeinv("LifterBatteryEmpty", "LifterBatteryFull");
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
