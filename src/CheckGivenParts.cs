/*
 * On exit, starts AllPartsGiven only when both Talandra hand-over flags, coolant rod and full
 * battery, are set. Otherwise no follow-up sequence starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CheckGivenParts : DefaultEventSequence
{
    private IEnumerator checkparts()
    {
        yield return null;
    }
    
    public override void AfterExit()
    {
        if(ObjectstatesBasteOrbitingStation.Instance.gaveCoolantRodTalandra && ObjectstatesBasteOrbitingStation.Instance.gaveFullBatteryTalandra)
        {
            SequenceController.Instance.StartSequence("AllPartsGiven");
        }

        else
        {

        }
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
