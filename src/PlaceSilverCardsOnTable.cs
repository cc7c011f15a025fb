/*
 * On exit, starts FanPositive only while the TurnOnFan component on Sequences reports the fan
 * running. With the fan off, nothing follows from here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlaceSilverCardsOnTable : DefaultEventSequence
{

    private IEnumerator movecardssprite()
    {
        yield return null;
    }
   
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        if(GameObject.Find("Sequences").GetComponent<TurnOnFan>().fanOn)
        {
            SequenceController.Instance.StartSequence("FanPositive");
        }

    }

	
}
