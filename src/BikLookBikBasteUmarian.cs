/*
 * Event sequence whose decide and end steps only yield a frame; after exit it starts the
 * BikLookBikUmarian sequence.
 */
using UnityEngine;
using System.Collections;

public class BikLookBikBasteUmarian : DefaultEventSequence 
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
		SequenceController.Instance.StartSequence("BikLookBikUmarian");
	}
	
	
}
