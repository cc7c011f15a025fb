/*
 * Prepares the food-throw button: Bik walks into place unless the scene is already in
 * HoldingCell5, then turns right and aligns the ThrowFood button. After that, saving, walking and
 * the trigger colliders of six holding-cell objects are all switched off.
 */
using UnityEngine;
using System.Collections;

public class StartThrowButton : DefaultEventSequence {
	
	IEnumerator startbutton ()
	{
		yield return null;
		// In HoldingCell5 the walk is skipped and Bik only turns right.
		if (SceneStatesController.Instance.GetState () != "HoldingCell5") {
			yield return StartCoroutine (AO.Instance.AIWalkToPoint (new Vector3 (2626f, 2f, 1100f)));				
			yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("Bik"));
		}
		AO.Instance.Face ("Bik", "Right");
		GameObject.Find ("ThrowFood").GetComponent<TextButtonBase> ().Align ();	
		SaveSystemV1.Instance.SetAllowSaving (false);
		AO.TurnOffTriggerCollider ("FoodDispenser");
		AO.TurnOffTriggerCollider ("StrangeAlien");
		AO.TurnOffTriggerCollider ("Bik");
		AO.TurnOffTriggerCollider ("ForceField2");
		AO.TurnOffTriggerCollider ("HoldingCellForeFieldControl");	
		AO.TurnOffTriggerCollider ("HoldingCellForeFieldControlAccessPanel");
		AO.Instance.DisablePlayerCharacterWalking();	
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
