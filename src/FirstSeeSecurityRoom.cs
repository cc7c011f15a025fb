/*
 * On exit, the gametroninrobotbody flag picks the follow-up sequence. When the flag is true,
 * SecRoomFirstNoGametron starts; otherwise SecRoomFirstWithGameTron starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstSeeSecurityRoom : DefaultEventSequence
{

    private IEnumerator check()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        if (ObjectstatesSETCityTwo.Instance.gametroninrobotbody)
        {
            SequenceController.Instance.StartSequence("SecRoomFirstNoGametron");
        }
        else
        {
            SequenceController.Instance.StartSequence("SecRoomFirstWithGameTron");
        }
    }
}
