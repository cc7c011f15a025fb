/*
 * Once this event sequence exits, starts a follow-up sequence about Bik. A player z under 1111
 * selects the street variant, and 1111 or more selects the window variant.
 */
using UnityEngine;
using System.Collections;

public class AmmutLookBik : DefaultEventSequence
{
    private IEnumerator decide()
    {
        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        string seq = string.Empty;

        if (AO.player.transform.position.z < 1111f)
        {

            seq = "AmmutLookBikOnStreet";

        }
        else
        {
            seq = "AmmutLookBikWindows";


        }

        SequenceController.Instance.StartSequence(seq);
    }

}
