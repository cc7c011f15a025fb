using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// On the first look both power buttons are set on before the panel opens.
/// </summary>
public class LookAtSecMonitorsFirstTime : DefaultEventSequence
{

    private IEnumerator defaultsettings()
    {
        yield return null;
        GameObject.Find("Button1").GetComponent<bossrmpwrButton>().TurnOn();
        GameObject.Find("Button2").GetComponent<bossrmpwrButton>().TurnOn();
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        // Then hands off to the regular monitor view.
        SequenceController.Instance.StartSequence("LookAtSecMonitors");
    }
}
