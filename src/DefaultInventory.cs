/*
 * Fills the inventory at scene start, but only when no save was loaded. It adds the inspector-set
 * defaultInventory entries in order, then the items Inventory.GetInventory returns for the
 * player's name.
 */
using System.Collections.Generic;
using UnityEngine;

public class DefaultInventory : MonoBehaviour {

	public string[] defaultInventory;
	

	
	void Start () {
		if(!SaveSystemV1.Instance.saveLoaded) 	
		{
			buildarray();
		}
		
		
	}
	
	void buildarray () {
		int i = 0;
		foreach (string line in defaultInventory) {
			AO.inventory.addinvSTART(defaultInventory[i]);
			i++;
		}
		List<string> playerInv = Inventory.GetInventory(AO.player.name);
		foreach (string playerInvItem in playerInv)
		{
			AO.inventory.addinvSTART(playerInvItem);
		}
		
	}
	
	
	//I dont need any update code
}
