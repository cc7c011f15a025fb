/*
 * Handles a brownie being placed on a table. It records which kind of brownie was placed, and on
 * exit it chains into the matching follow-up sequence. SequencePreload hides a text button and
 * turns on two trigger colliders before the rest runs.
 */
using UnityEngine;
using System.Collections;

public class SuccessPutBrownieOnTable : DefaultEventSequence
{
	
	/// <summary>
	/// Written only by PutDownBrownie and read by AfterExit. It is true when the iced brownie was
	/// the one put down.
	/// </summary>
	bool putDownBrownieWithSpread = false;
	
	public override void SequencePreload()
	{
		GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Hide();
		AO.TurnOnTriggerCollider("HounsBox,PeekAtTorcherAreaDoor");
	}
	
	IEnumerator PutDownBrownie()
	{
		// A plain brownie in the inventory takes priority. If the player holds both kinds, the
		// plain one is placed.
		if(Inventory.Instance.InventoryContains("Brownie"))
		{
			Inventory.Instance.loseinv("Brownie");
			AO.TurnOnSpriteAndCollider("Brownie");
			
			GameObject.Find("Brownie").transform.parent = GameObject.Find("HounsTableForBrownie").transform;
			// The brownie is re-parented under the table before it is warped, so it moves with the
			// table afterwards.
			AO.WarpMoveGlobal("Brownie", new Vector3(-3284, 5, 177));
			
			GameObject.Find("Brownie").GetComponent<Interactor>().moveToPoint = new Vector3(-3261, 0, 156);
			GameObject.Find("Brownie").tag = "Untagged";
			
			AO.SetObjectState("Brownie", 2);
			
		}
		else	//try removing with icing, but may return false if it has already been removed
		{
			putDownBrownieWithSpread = true;
			Inventory.Instance.loseinv("BrownieWithChocoIcing", false);
			AO.TurnOnSprite("BrownieWithChocoIcing");
		}
		
		// This runs in both branches, whichever brownie was placed.
		ObjectstatesBriberio.Instance.bikIsHidingTorcherRoom = false;
		yield return null;   //keeps an automatic scene exit from occuring
	}
	
	IEnumerator StopPatroling()
	{
		GameObject.Find("Houn3Target").GetComponent<AdventureAIPatrol>().StopMoving();
		AO.Instance.StopAIMoving("Houn3");
		yield return null;   //keeps an automatic scene exit from occuring
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit()
    {
		// Picks the follow-up sequence from the flag set in PutDownBrownie. If that coroutine
		// never ran, the flag stays false and the regular-brownie sequence starts.
		if(putDownBrownieWithSpread)
		{
			SequenceController.Instance.StartSequence("PutDownBrownieWithIcing");
		}
		else
		{
			SequenceController.Instance.StartSequence("PutDownRegularBrownie");
		}
    }
}
