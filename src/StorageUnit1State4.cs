/*
 * Handles storage unit 1 in state 4. Startandsave walks Ammut to the unit and waits.
 * CollectPartsStartAttack restores Ammut's earlier inventory, adds the blaster, drops three items
 * and sets the unit's state to 3. AfterExit then starts StartWalkerSequence.
 */
using UnityEngine;
using System.Collections;

public class StorageUnit1State4 : DefaultEventSequence {
	
	IEnumerator Startandsave ()
	{
		AO.MouseWaitIcon(true);		
		AO.Instance.AIWalkToPointNoYield(GameObject.Find("StorageUnit1").transform.position);		
		yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("Ammut"));
	}
	
	IEnumerator CollectPartsStartAttack ()
	{
		Inventory.SetInventory(ObjectstatesUFOInternal.Instance.AmmutPreviousInv, "Ammut");
		// The restored inventory is loaded as the current player's before the blaster is added, so
		// the blaster lands in that restored set.
		Inventory.Instance.loadCurrentPlayerInventory(true);
		AO.inventory.addinvSTART ("blaster");
		
		Inventory.Instance.loseinv ("fullbattery,PlasmaTorch,ProbeArm");
		
		
		InteractionDialogue.activeObject.GetComponent<Interactor> ().objectState = 3;
		
		yield return null;
	}
	
	public override void AfterExit ()
	{
		SequenceController.Instance.StartSequence ("StartWalkerSequence");
	}
	
}
