/*
 * On start, fades in the scan-lined room, disables walking and target facing, switches music and
 * hides Bik. It copies Bik's inventory into BikPreviousInv and then clears the current inventory;
 * AbductionroomFunctions.alienspeak2 writes that copy back before leaving for Briberio.
 */
using UnityEngine;
using System.Collections.Generic;

public class State_AbductionRoomInteractive_AllStates : MonoBehaviour 
{
	public List<string> BikPreviousInv = new List<string>();

	private void Start()
	{
		ScanLines.Instance.StartScan();
		AO.Instance.FadeIn(4);
		AO.Instance.DisablePlayerCharacterWalking();
		
		// A new list is built, so clearing the current inventory next does not empty the saved
		// copy.
		BikPreviousInv = new List<string>(Inventory.GetInventory("Bik"));
		Inventory.Instance.ClearCurrentInventory();
		
		AO.Instance.DisablePlayerCharacterWalking();
		AO.player.GetComponent<AngleToTarget>().enabled=false;

		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/AbductionChairMusic");
		
		AO.TurnOffSprite("Bik");
	}
}
