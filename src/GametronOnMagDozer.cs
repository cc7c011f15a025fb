/*
 * Routes the GameTron-on-dozer interaction to one of four follow-up sequences, based on the lifter
 * battery sprites and the dozerOn flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GametronOnMagDozer : DefaultEventSequence
{

    private IEnumerator Decide()
    {
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        SpriteTranslator batteryE = GameObject.Find("LifterBatteryEmpty").GetComponent<SpriteTranslator>();
        SpriteTranslator batteryF = GameObject.Find("LifterBatteryFull").GetComponent<SpriteTranslator>();
		
        // The order matters: no battery first, then empty battery, then dozer state. For example,
        // empty off, full on and dozerOn false gives GameTronMagDozerNoKey.
        if(!batteryE.enabled && !batteryF.enabled)
        {//No battery.
           SequenceController.Instance.StartSequence("GameTronNoBattery");
           return;
        }

        // An enabled empty sprite wins even when the full sprite is also enabled.
        if(batteryE.enabled)
        {//Battery no power.
           SequenceController.Instance.StartSequence("GameTronLifterNoPower");
           return;
        }

        if(ObjectstatesBasteOrbitingStation.Instance.dozerOn)
        {
           SequenceController.Instance.StartSequence("GameTronActivateCrane");
        }

        else
        {
            SequenceController.Instance.StartSequence("GameTronMagDozerNoKey");
        }
    }
}
