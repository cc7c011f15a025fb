/*
 * Aims the boss's blaster at the BossRoom vent, using the BossDestroyGrate name. On exit it shows
 * the wait icon, fires the laser and aligns the health meter text. The target is set in the
 * coroutine, so it is already in place when AfterExit fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FleeBoss : DefaultEventSequence
{

    private IEnumerator bossfires()
    {
        yield return null;
        GameObject vent = GameObject.Find("BossRoom" + "/Vent");
        GameObject.Find("BossWithWeapon").GetComponent<FireBlasterTimer>().SetTarget(vent, "BossDestroyGrate");
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        AO.MouseWaitIcon(true);
        GameObject.Find("BossWithWeapon").GetComponent<FireBlasterTimer>().FireLaser();

        GameObject.Find("BossHealthMeterText").GetComponent<TextButtonBase>().Align();
    }
}
