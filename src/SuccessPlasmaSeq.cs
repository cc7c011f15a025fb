/*
 * Hides the zoomed plasma overlay. On exit, it shows the wait cursor and moves the story into the
 * asteroid-escape state.
 */
using UnityEngine;
using System.Collections;

public class SuccessPlasmaSeq : DefaultEventSequence
{
	IEnumerator turnoffoverlay()
	{
		// Closes the zoomed view, then holds the sequence for 2 seconds.
		AO.EndZoomedObject("PlasmaConZoomed");
		yield return new WaitForSeconds(2);
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	 public override void AfterExit()
    {
        AO.MouseWaitIcon(true);
		//gives me essential inventory things
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.UFOAsteroidEscape);
    }
}
