/*
 * Event sequence whose turnofffield step removes the laser door's grid blocker, sprite and
 * collider, plays the force field sound and records the corridor field as opened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class gametrondoorcon : DefaultEventSequence
{
    IEnumerator turnofffield()
    {
        yield return null;

        AO.DisableGridObstacle("LaserDoorBlocker");
        AO.TurnOffSpriteAndCollider("LaserDoorCorridor");
        AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff");
        ObjectstatesBasteOrbitingStation.Instance.openedFieldCorridor = true;

    }


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }


}
