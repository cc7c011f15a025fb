/*
 * On exit, starts OpenAirlock when BasteGuard2 is in state 1, and ReOpenAirLock for any other
 * BasteGuard2 state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OpenAirlockDecide : DefaultEventSequence
{

    private IEnumerator decide()
    {
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
       if(AO.GetObjectState("BasteGuard2") == 1)
       {
            SequenceController.Instance.StartSequence("OpenAirlock");
       }
       
       else
       {
            SequenceController.Instance.StartSequence("ReOpenAirLock");
       }
    }
}
