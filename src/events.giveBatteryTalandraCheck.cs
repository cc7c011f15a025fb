/*
 * On exit it branches on the timer flag. With the timer started it runs the negative response
 * sequence, and otherwise it runs the full battery handover.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class giveBatteryTalandraCheck : DefaultEventSequence
{
    IEnumerator check()
    {
        yield return null;
    }


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }


    public override void AfterExit()
    {

        if (ObjectstatesBasteOrbitingStation.Instance.TimerStarted)
        {

            SequenceController.Instance.StartSequence("GivePartNegativeResponse");
        }

        else
        {

            SequenceController.Instance.StartSequence("giveFullBatteryTalandra");
        }
    }



}
