/*
 * Returns the SensorFloor sprite to white over 2 seconds. The color loop that FloorFieldOn starts
 * is stopped first, and one frame passes before the fade begins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FloorFieldOff : DefaultEventSequence
{

    private IEnumerator turnoff()
    { 
        yield return null;

        //change color
        SpriteTranslator sp = GameObject.Find("SensorFloor").GetComponent<SpriteTranslator>();
        sp.StopColorLoop();
        yield return null;

        sp.ChangeSpriteColorOverTime(Color.white,2f);

    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
