/*
 * Triggers the CubeHide on Cube1End as if it were clicked, then waits for Ammut to finish moving.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class TurnBack : DefaultEventSequence 
{
	IEnumerator hide()
	{
		yield return null;
		GameObject.Find("Cube1End/BlasterProjectileHitCollider").GetComponent<CubeHide>().OnInputDown();
		yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Ammut"));
	}
}
