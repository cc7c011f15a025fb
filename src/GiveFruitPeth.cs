/*
 * Event sequence that deactivates the "Motivator" dialogue question in one coroutine and starts
 * the "CheckForParts" sequence on exit.
 */
using UnityEngine;
using System.Collections;

public class GiveFruitPeth : DefaultEventSequence 
{
	IEnumerator checkparts()
	{
		AO.dialoguebox.DeactivateQuestion("Motivator"); 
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
