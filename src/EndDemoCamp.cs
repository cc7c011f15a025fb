/*
 * Ends the camp demo: after one frame it aligns the EndDemoWebsite button and turns saving off
 * through SaveSystemV1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndDemoCamp : DefaultEventSequence 
{

	#region Logic
	IEnumerator end()
	{
		yield return null;
	    GameObject.Find("EndDemoWebsite").GetComponent<TextButtonBase>().Align();
        SaveSystemV1.Instance.SetAllowSaving(false);

	}//end
	#endregion
	
    #region Sequence End
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    #endregion
	
}
