/*
 * Marks the security room as enterable. If the player is already looking into that room, the enter
 * button is aligned at once, because LookOutVent only checks this when the view opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SecRoomCleared : DefaultEventSequence
{
    
    private IEnumerator allowenter()
    {
        ObjectstatesSETCityTwo.Instance.AllowEnterRoom("SecurityRoom");
        yield return null;
        if (ObjectstatesSETCityTwo.Instance.InRoom == "SecurityRoom")
        {
            GameObject.Find("EnterRoomButton").GetComponent<TextButtonBase>().Align();
        }
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
