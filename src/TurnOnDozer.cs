/*
 * Event sequence that sets the station's dozerOn flag, which the crane and dozer decision
 * sequences read before allowing activation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TurnOnDozer : DefaultEventSequence
{
    private IEnumerator turnondozer()
    {
        ObjectstatesBasteOrbitingStation.Instance.dozerOn = true;
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
