/*
 * Decide checks Guard1's facing. Right adds the powercell to inventory, hides the scene object and
 * activates the powercell question. Left sets fail, so AfterExit starts TryToGetShipPowerCell.
 */
using UnityEngine;
using System.Collections;

public class PositiveGetPowerCell : DefaultEventSequence {
	/// <summary>
	/// Any other facing leaves this false, so nothing follows.
	/// </summary>
	bool fail = false;

	IEnumerator Decide () {
		switch (AO.Instance.GetCharacterFacingDir("Guard1")) {
		case AO.FacingDir.Right:
			Inventory.Instance.addinv("powercell");
			AO.TurnOffSpriteAndCollider("powercell");
			AO.dialoguebox.ActivateQuestion("powercell");
			break;
		case AO.FacingDir.Left:
			fail = true;
			break;
		}
		yield return null;
	}
	public override IEnumerator SequenceEnd () {
		yield return null;
	}

	public override void AfterExit () {
		if (fail) {
			SequenceController.Instance.StartSequence("TryToGetShipPowerCell");
		}
	}
}
