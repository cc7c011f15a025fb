/*
 * Runs the same battery and dozer checks as GametronOnMagDozer. Here every failing case starts
 * CraneControlsNegative, and only a charged battery with the dozer on starts
 * GameTronActivateCrane.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TryTurnOnCraneConGarb : DefaultEventSequence
{

    private IEnumerator tryactivate()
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
        // For example, full on, empty off and dozerOn true passes both early returns and reaches
        // GameTronActivateCrane. With dozerOn false, the same battery state gives
        // CraneControlsNegative.
        if(!batteryE.enabled && !batteryF.enabled)
        {//No battery.
           SequenceController.Instance.StartSequence("CraneControlsNegative");
           return;
        }

        if(batteryE.enabled)
        {//Battery no power.
           SequenceController.Instance.StartSequence("CraneControlsNegative");
           return;
        }

        if(ObjectstatesBasteOrbitingStation.Instance.dozerOn)
        {//can be activated.
           SequenceController.Instance.StartSequence("GameTronActivateCrane");
           
        }

        else
        {
            SequenceController.Instance.StartSequence("CraneControlsNegative");
        }
    }
}
