/*
 * When this event sequence exits, it starts a follow-up sequence about Talandra. The player's z
 * picks the variant: street below 1111, window from 1111 up.
 */
using UnityEngine;
using System.Collections;

public class AmmutLookTalandra : DefaultEventSequence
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

            seq = "AmmutLookTalandraOnStreet";

        }
        else
        {
            seq = "AmmutLookTalandraWindows";


        }

        SequenceController.Instance.StartSequence(seq);
    }

}
