/*
 * Counts probe core pickups in a per-instance counter. On the tenth it runs AllFragmentsCollected;
 * otherwise it updates the objective, for example "Collect 7 probe cores." after three pickups.
 */
using UnityEngine;
using System.Collections;

public class ProbeDataPickup : DefaultEventSequence 
{
	int FragmentsCollected = 0;
	

	IEnumerator pickup()
	{
		FragmentsCollected++;
		
		if(FragmentsCollected==10)
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("AllFragmentsCollected"));
		}
		else
		{
			int remaining = 10 - FragmentsCollected;
			SpaceReadout.Instance.UpdateCurrentObjective("Collect " + remaining + " probe cores.");
		}
		
		yield return null;
	}
}
