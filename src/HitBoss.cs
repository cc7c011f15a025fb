/*
 * Handles one hit on the boss. It lowers bossHealth, updates the health meter text, plays a hit
 * sound and shakes the boss, then turns the boss left after the shake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HitBoss : DefaultEventSequence
{
    /// <summary>
    /// Starts at 3 and drops by one each run. FlameBoss reads it to detect 0 and 1. The meter shows
    /// "--" at 2 and "-" at 1; at 0 the text is left unchanged.
    /// </summary>
    public int bossHealth = 3;

    private IEnumerator shake()
    {
        bossHealth--;

        if (bossHealth == 2)
        {
            GameObject.Find("BossHealthMeter").GetComponent<SpriteFontTranslator>().text = "--";
        }
        else if(bossHealth == 1)
        {
            GameObject.Find("BossHealthMeter").GetComponent<SpriteFontTranslator>().text = "-";
        }

        AO.PlayAudioClip("Sounds/SETCityTwo/bosshitwav");
        iTween.ShakePosition(GameObject.Find("BossWithWeapon"), new Vector3(5f, 0f, 5f), 2);
        
        yield return new WaitForSeconds(2.5f);
        yield return null;
        AO.Instance.Face("BossWithWeapon",AO.FacingDir.Left);
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
