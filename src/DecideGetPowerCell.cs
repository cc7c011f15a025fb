/*
 * AfterExit shows the mouse wait icon and picks a follow-up from Guard1's facing: Right starts
 * PositiveGetPowerCell, and Left starts TryToGetShipPowerCell.
 */
using UnityEngine;
using System.Collections;

public class DecideGetPowerCell : DefaultEventSequence {

	IEnumerator Decide () {
		yield return null;
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}

	public override void AfterExit () {
		AO.MouseWaitIcon(true); 
		// Any other facing starts nothing, and this class leaves the wait icon on.
		switch (AO.Instance.GetCharacterFacingDir("Guard1")) {
		case AO.FacingDir.Right:
			SequenceController.Instance.StartSequence("PositiveGetPowerCell");
			break;
		case AO.FacingDir.Left:
			SequenceController.Instance.StartSequence("TryToGetShipPowerCell");
			break;
		}
	}
}
