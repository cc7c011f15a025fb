/*
 * On exit, picks the landing-bay follow-up sequence from two object states.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OpenCockpitDecide : DefaultEventSequence
{

    public IEnumerator Decide()
    {
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
       // BasteGuard2 in state 1 wins. Otherwise, LaserDoorBay in state 2 gives TalandraSuckedOut,
       // and any other state gives TalandraEscapesLandingBay.
       if(AO.GetObjectState("BasteGuard2") == 1)
       {
            SequenceController.Instance.StartSequence("OpenCockpit");
       }
       
       else if(AO.GetObjectState("LaserDoorBay") == 2)
       {
            SequenceController.Instance.StartSequence("TalandraSuckedOut");
       }
       
       else
       {
            SequenceController.Instance.StartSequence("TalandraEscapesLandingBay");
       }
    }
}
