/*
 * Ends hiding. It hides the text, gives walking and camera follow back, clears the hiding flag and
 * turns the triggers back on. After exit, the AI character walks back to a fixed spot while saving
 * is blocked.
 */
using System.Collections;
using UnityEngine;

public class StopHidingHouns : DefaultEventSequence
{
    private IEnumerator stop()
    {
        GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Hide();
        AO.Instance.EnablePlayerCharacterWalking();
        // Not awaited; a time argument of 0 returns the camera at once.
        StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(0f));
        ObjectstatesBriberio.Instance.bikIsHidingTorcherRoom = false;
        // Both names are passed in one comma-separated string.
        AO.TurnOnTriggerCollider("HounsBox,PeekAtTorcherAreaDoor");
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
        StartCoroutine(after());
    }
    private IEnumerator after()
    {
        yield return StartCoroutine(AO.Instance.AIWalkToPoint(new UnityEngine.Vector2(-3237f,21f)));
        // The wait icon is cleared only when no sequence is running on arrival; saving is always
        // allowed again.
        if (!SequenceController.Instance.sequenceRunning)
        {
            AO.MouseWaitIcon(false);
        }
        SaveSystemV1.Instance.SetAllowSaving(true);
    }
}
