/*
 * Closes the dialogue, removes Bik's blaster and starts endHoldingCell without waiting for it.
 * AfterExit then shows the wait cursor.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class exitCheckBlaster : DefaultEventSequence 
{
	IEnumerator finishPart()
	{
		AO.dialoguebox.ForceEnd();
		AO.inventory.loseinv("blasterBikInv");
		StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().endHoldingCell());
		yield return null;
	}
	
	public override void AfterExit()
	{
		AO.MouseWaitIcon(true);
	}
}
