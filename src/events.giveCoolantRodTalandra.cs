/*
 * Records that the coolant rod was given to Talandra, then on exit starts the sequence that checks
 * the given parts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class giveCoolantRodTalandra : DefaultEventSequence
{
    IEnumerator checkparts()
    {
        yield return null;

        ObjectstatesBasteOrbitingStation.Instance.gaveCoolantRodTalandra = true;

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
