/*
 * Closes the inventory through AO.inventory.ForceOff when this object is pressed.
 */
using UnityEngine;

public class closeInventoryFromFade : MonoBehaviour 
{

	private void OnInputDown()
	{
		AO.inventory.ForceOff();
	
	}

}
