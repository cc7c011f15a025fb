/*
 * Opens the holding cell: it sets the access panel to state 1, starts the force-field shutdown
 * without waiting for it, walks Ammut and Tatenen to fixed points, starts Tatenen's overloadPanel
 * dialogue and renames the HoldingCell state to 6.
 */
using UnityEngine;
using System.Collections;

public class LetOutAmmutandTat : DefaultEventSequence {
	
	IEnumerator part1 ()
	{
		AO.SetObjectState ("HoldingCellForeFieldControlAccessPanel", 1);
		StartCoroutine (AO.controlcenter.GetComponent<UFOInternalFunctions> ().forcefield2Off ());
		yield return new WaitForSeconds (1f);
		AO.Instance.NPCWalkToPointNoYield (new Vector3 (2793.2f, 2f, 1127.2f), "Ammut");
		AO.Instance.NPCWalkToPointNoYield (new Vector3 (2826.3f, 2f, 1105.1f), "Tatenen");
		// Only Tatenen's walk is awaited, so Ammut may still be moving when the dialogue opens.
		yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("Tatenen"));
		yield return new WaitForSeconds (1f);
		AO.dialoguebox.startoverlay ("Tatenen", "overloadPanel");
		SceneStatesController.Instance.OverrideStateName ("HoldingCell", "6");
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
