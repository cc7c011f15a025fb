/*
 * Starts closing the coolant-rod zoomed view without waiting for it. After one frame it runs
 * TakeKeyOutOfCoolantLock as an inner sequence and waits until that finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SuccessGetCoolingRod : DefaultEventSequence
{

    private IEnumerator closezoomedin()
    {
        StartCoroutine(GameObject.Find("CoolantRodUnlockBak").GetComponent<ZoomedInteractionToggle>().Off());
        yield return null;
        yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("TakeKeyOutOfCoolantLock"));
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
