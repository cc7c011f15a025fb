/*
 * After the sequence exits, picks the follow-up by scene state: AmmutLookAmmut_EntryRoom in the
 * Default state and AmmutLookAmmut_AfterReturn in any other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmmutLookAmmutSqueegmart : DefaultEventSequence 
{	
	IEnumerator decide()
	{
		yield return null;
	}
	
	public override IEnumerator SequenceEnd()
	{	
		yield return null;
	}
	
	public override void AfterExit()
	{
		string localSeq = string.Empty;

		if(SceneStatesController.currentState == "Default")
		{
			localSeq = "EntryRoom";	
		}
		else
		{
			localSeq = "AfterReturn";	
		}
		
		SequenceController.Instance.StartSequence("AmmutLookAmmut_" + localSeq);
	}
}
