/*
 * Lets Ammut out of the holding cell. The state is overridden to "HoldingCell" with substate "5",
 * and Ammut is reoriented, given a walking animation and set to follow AmmutTarget while walking
 * to a fixed point. The first force field is switched off, the two blockers' trigger colliders go
 * off, and the access panel moves to state 2. The escape music is played here only on a loaded
 * save.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class exitconvHoldingCellpart1 : DefaultEventSequence
{
	IEnumerator exitConv()
	{
		AO.dialoguebox.ForceEnd();
		GameObject ammut = GameObject.Find("Ammut");

		SceneStatesController.Instance.OverrideStateName("HoldingCell","5");
		ammut.transform.localEulerAngles = new Vector3(90, 0, 0);
		ammut.transform.localPosition -= new Vector3(0,0,10);
		
		ammut.GetComponent<CharacterWalkingAnimation>().enabled = true;
		
		AO.Instance.Face("Ammut","AmmutTarget");
		Transform ammutTarg = GameObject.Find("AmmutTarget").transform;

		ammut.GetComponent<AIFollowNew>().target = ammutTarg;
		ammut.GetComponent<AIFollowNew>().enabled = true;
		if(SaveSystemV1.Instance.saveLoaded)
		{
			AO.controlcenter.GetComponent<UFOInternalFunctions>().HoldingCellBikEscapeMusicPlay();
		}
		
		AO.Instance.NPCWalkToPointNoYield(new Vector3(2917.2f, 2.8f, 1092.1f),"Ammut");
		
		// forcefield1Off is not awaited, so Ammut starts walking while the force field turns off.
		StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().forcefield1Off());
		
		AO.TurnOffTriggerCollider("HoldingCellBlocker");
		AO.TurnOffTriggerCollider("HoldingCellBlocker2");
		GameObject.Find("HoldingCellForeFieldControlAccessPanel").GetComponent<Interactor>().objectState = 2;

		yield return null;
	}
}
