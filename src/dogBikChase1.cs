/*
 * Walks Bik to a fixed point facing the mouse target, then walks Micah to another point, waiting
 * for each to stop. The end step sets waitIcon on the Exit Camp trigger, plays the MicahTarget
 * animation and hides the wait icon.
 */
using System.Collections;
using UnityEngine;

public class dogBikChase1 : DefaultEventSequence
{
    private IEnumerator MoveBik()
    {
        InteractionDialogue.SetActiveObject(GameObject.Find("dog"));
        AO.Instance.Face("Bik", "MouseTarget");
        AO.Instance.AIWalkToPointNoYield(new Vector3(823, 3, -194));
        // The one-second wait gives the walk time to begin, so the IsMoving poll below does not
        // end before Bik starts moving.
        yield return new WaitForSeconds(1);

        while (AO.player.GetComponent<IsMoving>().itsmoving)
        {
            yield return 0;
        }
        AO.Instance.NPCWalkToPointNoYield(new Vector3(672, 2, -82), "Micah");
        yield return new WaitForSeconds(1);
        while (GameObject.Find("Micah").GetComponent<IsMoving>().itsmoving)
        {
            yield return 0;
        }
    }

    public override IEnumerator SequenceEnd()
    {
        GameObject.Find("Exit Camp").GetComponent<TriggerAnimation>().waitIcon = true;
        GameObject.Find("MicahTarget").animation.Play();
        AO.MouseWaitIcon(false);
        yield return null;
    }
}
