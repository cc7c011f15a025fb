/*
 * Event sequence that plays the VaccumSuck particle system and then holds its coroutine for 0.6
 * seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CleanupScatteredCards : DefaultEventSequence
{
    private IEnumerator suck()
    {
        GameObject.Find("VaccumSuck").particleSystem.Play();
        yield return new WaitForSeconds(0.6f);
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    
}
