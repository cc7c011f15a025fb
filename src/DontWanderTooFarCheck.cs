/*
 * Sequence that waits on AIWalkToPoint toward (-858, -167). On exit it chooses the follow-up
 * sequence from whether the CropCircle SpriteTranslator is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DontWanderTooFarCheck : DefaultEventSequence 
{
	private IEnumerator decide()
	{
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-858f, -167f)));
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
        // An enabled crop circle starts WanderTooFarAfterEndSeqStarted; otherwise
        // WanderTooFarBeforeHexLeaves starts.
        if (GameObject.Find("CropCircle").GetComponent<SpriteTranslator>().enabled == true)
        {
            SequenceController.Instance.StartSequence("WanderTooFarAfterEndSeqStarted");
        }
        else
        {
            SequenceController.Instance.StartSequence("WanderTooFarBeforeHexLeaves");
        }

    }//script was here
    #endregion

}
