/*
 * Waits for the gametron to switch on, then sets its current event to the raccoon-scaring play.
 */
using System.Collections;

public class gameboyraccoon : DefaultEventSequence
{
    private IEnumerator turnOnGameTron()
    {
        yield return StartCoroutine(gametronbuttons.Instance.ToggleOn());
        GameTronEvents.Instance.SetCurrentEvent("playAll", "Gametronscareraccoon");
        yield return null;
    }
}
