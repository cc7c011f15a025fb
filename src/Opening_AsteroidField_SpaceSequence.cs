/*
 * Its end starts the space timeline, unpauses the Briberio ship and shows the controls and radar,
 * undoing what State_AsteroidTest_Default set before starting this sequence.
 */
using UnityEngine;
using System.Collections;

public class Opening_AsteroidField_SpaceSequence : DefaultEventSequence 
{
	IEnumerator StartSequence()
	{
		yield return null;
	}
	
	public override IEnumerator SequenceEnd()
	{
		GameObject.Find("SpaceSeqController").GetComponent<SpaceSeqTimeLine>().BeginTimeLine();
		StearShip briberio = GameObject.Find("Briberio").GetComponent<StearShip>();
		briberio.PauseShip(false);
		HideSpaceControls.Instance.ShowControlsAndRadar();
		yield return null;
	}
}
