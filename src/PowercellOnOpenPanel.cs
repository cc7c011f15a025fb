/*
 * deactivatepowercellq turns off the powercell dialogue question, the same one
 * PositiveGetPowerCell activates.
 */
using UnityEngine;
using System.Collections;

public class PowercellOnOpenPanel : DefaultEventSequence {

	IEnumerator deactivatepowercellq () {
		AO.dialoguebox.DeactivateQuestion("powercell");
		yield return null;
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
