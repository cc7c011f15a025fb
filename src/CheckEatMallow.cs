/*
 * Sequence that, on exit, starts bikeatmarshmallow when the BlockCampAreaInteractions collider is
 * disabled and eatmallowNegative when it is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckEatMallow: DefaultEventSequence 
{
	
	
	IEnumerator check()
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
        if (GameObject.Find("BlockCampAreaInteractions").collider.enabled == false)
        {
            SequenceController.Instance.StartSequence("bikeatmarshmallow");
        }
        else
        {
            SequenceController.Instance.StartSequence("eatmallowNegative");
        }

    }//script was here
    #endregion
}
