/*
 * Ends the conversation and drops the food square. If Bik still holds the blaster, Tatenen's
 * "checkforblaster" overlay starts after two seconds; otherwise endHoldingCell starts at once.
 * AfterExit shows the wait cursor only when the blaster is no longer held.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class exitconvAfterBikFreesAmmutTatenen : DefaultEventSequence
{
	IEnumerator exitConv()
	{
		AO.dialoguebox.ForceEnd();
		Inventory.Instance.loseinv("foodsquare", false);
		if(AO.inventory.InventoryContains("blasterBikInv"))
		{
			AO.MouseWaitIcon(true);
			yield return new WaitForSeconds(2);
			AO.dialoguebox.startoverlay("Tatenen","checkforblaster");
		}
		else
		{
			StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().endHoldingCell());
		}

	}

	public override void AfterExit()
	{
		if(!AO.inventory.InventoryContains("blasterBikInv"))
			AO.MouseWaitIcon(true);		
	}
}	
