/*
 * After the sequence exits, the player's input is held with the wait icon and saving is blocked.
 * The PeekAtTorcherAreaDoor trigger is turned on and the AI character walks back to a fixed spot.
 */
using System.Collections;

public class PickUpRegBrownieDungeon : DefaultEventSequence
{
    private IEnumerator tryescape()
    {
        yield return null;
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        AO.MouseWaitIcon(true);
        SaveSystemV1.Instance.SetAllowSaving(false);
        AO.TurnOnTriggerCollider("PeekAtTorcherAreaDoor");
        StartCoroutine(after());
    }
    private IEnumerator after()
    {
        yield return StartCoroutine(AO.Instance.AIWalkToPoint(new UnityEngine.Vector2(-3237f,21f)));
        // The wait icon is cleared only if no sequence is running when the walk ends, so a
        // sequence started in the meantime keeps it. Saving comes back in either case.
        if (!SequenceController.Instance.sequenceRunning)
        {
            AO.MouseWaitIcon(false);
        }
        SaveSystemV1.Instance.SetAllowSaving(true);
    }
}
