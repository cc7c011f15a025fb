/*
 * Records that the full battery was given to Talandra, then on exit starts the sequence that
 * checks the given parts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class giveFullBatteryTalandra : DefaultEventSequence
{
    IEnumerator checkparts()
    {

        

        ObjectstatesBasteOrbitingStation.Instance.gaveFullBatteryTalandra = true;
        yield return null;

    }


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }


    public override void AfterExit()
    {

        SequenceController.Instance.StartSequence("CheckGivenParts");
    }



}
