using UnityEngine;
using System.Collections;

/// <summary>
/// Brings up the inventory. called on the transition to exploring the ship aterh the compassion box exploration puzzle.
/// </summary>
public class InventoryInstructions: DefaultEventSequence {
	
	/// <summary>
	/// Marked read at preload, so the instructions are recorded as read even if the sequence is cut
	/// short.
	/// </summary>
	public override void SequencePreload ()
	{
		GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readInventoryInstructions, true);
	}
	
	IEnumerator openinventory()
	{
		// Waits for the inventory toggle to finish before resetting fast-forward.
		yield return AO.Instance.StartCoroutine(Inventory.Instance.ToggleMode());
		AO.MouseWaitIcon(true);
		FastForward.Instance.ResetTime();
		
	}
	

	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}

	/// <summary>
	/// Pauses the game after exit so it stays frozen while the opened inventory is shown.
	/// </summary>
	public override void AfterExit ()
	{
		// timeScale 0 stops WaitForSeconds and time-based movement until something sets it back.
		Time.timeScale = 0;
	}
}
