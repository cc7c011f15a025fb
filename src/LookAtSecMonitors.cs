using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Opens the zoomed view of the boss room power panel.
/// </summary>
public class LookAtSecMonitors : DefaultEventSequence
{

    private IEnumerator startoverlay()
    {
        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        AO.StartZoomedObject("BossRoomPower", true);
    }
}
