/*
 * Flashes the WindowWasher sprite red over 1 second with a noise, then fades it back. Its starting
 * color is stored first so the return fade can restore it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HotSauceWindowWasher : DefaultEventSequence
{

    private IEnumerator changecolor()
    {
        SpriteTranslator sp = GameObject.Find("WindowWasher").GetComponent<SpriteTranslator>();
        Color orig = sp.color;

        sp.ChangeSpriteColorOverTime(Color.red, 1f);
        SoundEffects.PlayAudioClip("Sounds/noise1");

        yield return new WaitForSeconds(1.1f);

        sp.ChangeSpriteColorOverTime(orig, 1f);
        yield return new WaitForSeconds(1f);

    }


}
