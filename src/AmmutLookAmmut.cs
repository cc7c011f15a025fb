/*
 * After this event sequence exits, starts a follow-up sequence picked by the player's position: a
 * z below 1111 gives the street version, and any other z gives the window version.
 */
using UnityEngine;
using System.Collections;

public class AmmutLookAmmut : DefaultEventSequence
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

            seq = "AmmutLookAmmutOnStreet";
            
        }
        else {
            seq = "AmmutLookAmmutWindows";
           

        }

         SequenceController.Instance.StartSequence(seq);
    }

}
