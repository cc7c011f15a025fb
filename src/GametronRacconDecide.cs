/*
 * Exit-only decision. With the player inside z < -174 and -493 < x < -304 (the zone GameTronBegin
 * checks), gameboyraccoon starts; anywhere else, TooFarFromSquirll starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GametronRacconDecide : DefaultEventSequence 
{
	private IEnumerator decide()
	{
		yield return null;
	}

    #region Sequence End
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    #endregion
    #region After Exit
    public override void AfterExit()
    {
        Vector3 pos = AO.player.transform.position;
        // All bounds are strict, so x of exactly -493 or z of exactly -174 falls outside the zone.
        if (pos.z < -174f && pos.x > -493f && pos.x < -304f)
        {
            SequenceController.Instance.StartSequence("gameboyraccoon");
        }
        else
        {
            SequenceController.Instance.StartSequence("TooFarFromSquirll");
        }
    }//script was here
    #endregion
}
