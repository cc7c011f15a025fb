/*
 * Once the sequence exits, starts "talkean" when the Dog object's x is above 524 and
 * "TalkEanAfterHexLeaves" otherwise; an x of exactly 524 takes the second.
 */
using UnityEngine;
using System.Collections;

public class TalkEanDecide : DefaultEventSequence {


	private IEnumerator 
		
		decide()
	{
		yield return null;
	}




	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}

	public override void AfterExit ()
	{
		if(GameObject.Find("Dog").transform.position.x > 524)
		{
			SequenceController.Instance.StartSequence("talkean");
		}
		else
		{
			SequenceController.Instance.StartSequence("TalkEanAfterHexLeaves");
		}
	}




}
