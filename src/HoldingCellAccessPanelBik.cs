/*
 * Walks Bik to a point 10 units closer in z than the holding-cell access panel (panel z minus 10),
 * waits for him to arrive, then opens the zoomed panel view and waits for that interaction to
 * finish.
 */
using UnityEngine;
using System.Collections;

public class HoldingCellAccessPanelBik : DefaultEventSequence {
	
	IEnumerator movetopanel ()
	{
		Interactor cellConAccess = GameObject.Find ("HoldingCellForeFieldControlAccessPanel").GetComponent<Interactor> ();
		AO.Instance.AIWalkToPointNoYield (new Vector3 (cellConAccess.transform.position.x, cellConAccess.transform.position.y, cellConAccess.transform.position.z - 10));
		yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("Bik"));
		yield return StartCoroutine (GameObject.Find ("ForceFieldAccessPanelZoomed").GetComponent<ZoomedInteractionToggle> ().ToggleWithInteraction ());
	}
}
