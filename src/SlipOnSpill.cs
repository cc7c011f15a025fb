/*
 * Plays a slip on the spill. Movement stops and a frame passes, then Ammut turns to (90, 90, 0)
 * over 0.1 s with a sound. Two seconds later Ammut snaps back to (90, 0, 0).
 */
using System.Collections;
using UnityEngine;

public class SlipOnSpill : DefaultEventSequence
{
    private IEnumerator Slip()
    {
        AO.MouseWaitIcon(true);
        AO.Instance.StopPlayerCharacterMoving();
        yield return null;
        AO.PlayAudioClip("Sounds/sockMove");
        iTween.RotateTo(GameObject.Find("Ammut"), iTween.Hash("rotation", new Vector3(90f,90f,0f), "time", 0.1f, "easeType", "linear"));
        yield return new WaitForSeconds(0.1f);
        AO.PlayAudioClip("Sounds/shortblip");
        yield return new WaitForSeconds(2f);
        // Set directly rather than tweened, so Ammut is instantly upright again.
        GameObject.Find("Ammut").transform.localEulerAngles = new Vector3(90f,0f,0f);
    }
}
