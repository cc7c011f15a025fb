/*
 * Adds the fire extinguisher to the inventory and sets hasFireExt. On a pickup in the Default
 * state before the instructions flag is set, it also plays the InvInstruc inner sequence.
 */
using UnityEngine;
using System.Collections;

public class pickupfireext : DefaultEventSequence {
	private System.Collections.IEnumerator pickup()
	{
        yield return null;
        Inventory.Instance.pickupInv("FireExtinguisher","FireExtinguisher");
        GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasFireExt, true);
		// The inventory instructions play once, and only in the Default state.
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default &&
			 !GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions))
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("InvInstruc"));
			// The flag is set only after InvInstruc has finished, so later pickups skip the
			// instructions.
			GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions,true);
		}
	}
	
    /// <summary>
    /// Ends after a single frame with no further work.
    /// </summary>
    public override System.Collections.IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
