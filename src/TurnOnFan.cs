using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TurnOnFan : DefaultEventSequence
{
    /// <summary>
    /// Public so other sequences can read it and call TurnOffFan.
    /// </summary>
    public bool fanOn;
    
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
        // Each run flips the fan: off turns it on, on turns it off.
        if(!fanOn)
        {//first time, start running.
            TurnFanOn();
        }
        
        else
        {//turn fan off, and on again later.
          TurnOffFan();
        }
    }
    
    public void TurnFanOn()
    {
        // Set first so it is already true if anything reads it during the sequence started below.
        fanOn = true;
        GameObject.Find("Fan").GetComponent<SpriteAnimationTranslator>().PlayAnim("FanAnimation");
        AO.PlayRepeatingSound("Sounds/BasteOrbitingStation/FanSound", "fansound");
        
        if(GameObject.Find("SilverMemberCards2").GetComponent<SpriteTranslator>().enabled)
        {/*if silver cards were placed on the table and the fan is turned on, cards should only fall so far before jamming.
            This will loop this sequence which will run until silver cards aren't on the table.
          */
            SequenceController.Instance.StartSequence("FanPositive");
        }
    }
    
    public void TurnOffFan()
    {
        fanOn = false;
        // The sound fades over 1 second under the same "fansound" key it was started with.
        AO.StopRepeatingSound("fansound", 1.0f);
        GameObject.Find("Fan").GetComponent<SpriteAnimationTranslator>().StopAnimation();
    }
}
