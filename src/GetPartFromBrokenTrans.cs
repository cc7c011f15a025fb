/*
 * An event sequence whose end step only waits a frame; when it exits, it starts the
 * "CheckForParts" sequence.
 */
using UnityEngine;
using System.Collections;

public class GetPartFromBrokenTrans : DefaultEventSequence 
{

	IEnumerator checkpart()
	{
		yield return null; 
	}
	
	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
	
	public override void AfterExit ()
	{
		SequenceController.Instance.StartSequence("CheckForParts");
	}
}
