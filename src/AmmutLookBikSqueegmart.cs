/*
 * After the sequence exits, picks the follow-up by scene state: AmmutLookBik_EntryRoom in the
 * Default state and AmmutLookBik_AfterReturn in any other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmmutLookBikSqueegmart : DefaultEventSequence 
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
		
		SequenceController.Instance.StartSequence("AmmutLookBik_" + localSeq);
	}
}
