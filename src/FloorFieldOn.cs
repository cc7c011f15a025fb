/*
 * After one frame, starts a looping color change of the SensorFloor sprite toward red with a time
 * of 4. FloorFieldOff stops this loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FloorFieldOn : DefaultEventSequence
{

    private IEnumerator turnon()
    {
        yield return null;

        //change color
        SpriteTranslator sp = GameObject.Find("SensorFloor").GetComponent<SpriteTranslator>();
        sp.ChangeSpriteColorOverTimeLoop(Color.red, 4);
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
