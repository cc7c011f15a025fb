/*
 * Starts the Popper1 particles with a crackling sound, then starts Popper2 half a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PoppersOnPet : DefaultEventSequence
{

    private IEnumerator pop()
    {
        GameObject.Find("Popper1").particleSystem.Play();
        AO.PlayAudioClip("Sounds/SETCityTwo/cracklers");
        yield return new WaitForSeconds(0.5f);

        GameObject.Find("Popper2").particleSystem.Play();

    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
