/*
 * On exit, starts the BossFireAtBik sequence and calls Align on the boss health meter text. Its
 * coroutines only yield one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FightBoss : DefaultEventSequence
{

    private IEnumerator nothing()
    {
        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        SequenceController.Instance.StartSequence("BossFireAtBik");
        GameObject.Find("BossHealthMeterText").GetComponent<TextButtonBase>().Align();
    }
}
