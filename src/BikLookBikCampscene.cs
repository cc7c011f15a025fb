/*
 * Sequence whose work is all in AfterExit, which picks the follow-up BikLookBik sequence from the
 * Dog object's x position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BikLookBikCampscene : DefaultEventSequence 
{
	

	IEnumerator decide()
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
        string tempString = string.Empty;
        // Dog x above 524 starts BikLookBik_BeforeHexRunsAway. An x of 524 or less starts
        // BikLookBik_AfterHexRunsAway.
        if (GameObject.Find("Dog").transform.position.x > 524f)
        {
            tempString = "BeforeHexRunsAway";
        }
        else
        {
            tempString = "AfterHexRunsAway";
        }

        SequenceController.Instance.StartSequence("BikLookBik_" + tempString);

    }//script was here
    #endregion
}
