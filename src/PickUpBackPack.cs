/*
 * Refills Bik's inventory from the backpack: his earlier items come back except the gameboy, a
 * fixed set of items is added as one comma-separated string, and the bottle returns only while
 * hasLiquerBottle is set. It then plays the success sound and disables the active object.
 */
using UnityEngine;
using System.Collections;

public class PickUpBackPack : DefaultEventSequence {
	
	IEnumerator addstufftoinventory ()
	{
		foreach (string invItem in ObjectstatesUFOInternal.Instance.BikPreviousInv) {	
			if (invItem != "gameboy") {
				Inventory.Instance.addinvSTART (invItem);
			}
		}
		
		Inventory.Instance.addinvSTART ("woodpiece, coins, toothbrush, bugspray, flashlight");
		
		if (GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasLiquerBottle)) {
			Inventory.Instance.addinvSTART ("liquerbottle");
		}
		
		
		AO.PlaySuccessSound ();
		AO.DisableActiveObject ();
		
		yield return null;
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
