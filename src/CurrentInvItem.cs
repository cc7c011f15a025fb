/*
 * Drives the slot showing the held inventory item. Hovering shows a fixed label; a press marks the
 * cursor as hovering, pulses the icon and, if an item is held, makes it the cursor and highlights
 * this slot while every other menu button is switched off. Highlight sprites are the interface
 * color name plus "_blank2" or "_blank". Other components call turnOff and ForceOn to clear or
 * reapply the held item.
 */
using UnityEngine;
using System.Collections;

public class CurrentInvItem : MonoBehaviour {
	
	int index;
	exSpriteFont spFont;
	SpriteFontTranslator useWithText;
	// Use this for initialization
	void Start () {
		GameObject desc = GameObject.Find("Description");
		spFont = desc.GetComponent<exSpriteFont>();
		useWithText = GameObject.Find("UseWithTextInventory").GetComponent<SpriteFontTranslator>();
	}
	
	void OnInputEnter(){//mousehasenteredBox
		spFont.text = "Current Inventory Selection";
		
	}//end method
	
	public IEnumerator OnInputDown(){//mousedown
		yield return new WaitForEndOfFrame();
		if(!AO.gamePointer.GetComponent<CustomCursor>().noClickevent){
			AO.cursor.CursorPointerMode(true);
			AO.cursor.mouseHoveringOverObject = true;
		}else if(AO.cursor.noClickevent){
			AO.cursor.mouseHoveringOverObject = true;
		}
		// Skipped when time is paused, since WaitForSeconds uses scaled time and would never
		// finish at a timeScale of 0.
		if(Time.timeScale > 0){
			animation.Play("PulseIcon");
			yield return new WaitForSeconds(.1f);
		}
		if(AO.cursor.currentInvItem != string.Empty){
			AO.cursor.SetMouseCursor(AO.cursor.currentInvItem);
			GameObject.Find("Menus").BroadcastMessage("stateoff");
			GameObject.Find("InventoryMenuButtons").BroadcastMessage("stateoff");
			stateon();
			
			// Only the object named InventoryCurrentInv opens the item dialogue and forces the
			// inventory off.
			if(name =="InventoryCurrentInv"){
				AO.Instance.StartCoroutine(InteractionDialogue.Instance.InventoryItems(AO.cursor.currentInvItem));
				Inventory.Instance.ForceOff();
			}
		}
		// Clears the hovering flag set at the start of the press.
		if(!AO.gamePointer.GetComponent<CustomCursor>().noClickevent){
			AO.cursor.mouseHoveringOverObject = false;
		}else if(AO.cursor.noClickevent){
			AO.cursor.mouseHoveringOverObject = false;
		}
		
	}//end method
	
	
	public void stateon(){
		index = GetComponent<SpriteTranslator>().GetSpriteIndex(changeInterfaceColors.currentInterfaceName+"_blank2");
		GetComponent<SpriteTranslator>().SetSprite(index);
	}
	public void stateoff(){
		index = GetComponent<SpriteTranslator>().GetSpriteIndex(changeInterfaceColors.currentInterfaceName+"_blank");
		GetComponent<SpriteTranslator>().SetSprite(index);
	}
	
	
	public void turnOff(){
		AO.cursor.currentInvItem = string.Empty;
		useWithText.text = string.Empty;
		stateoff();
	}
	
	public void ForceOn(){//called from main menu/settings
		if(AO.cursor.currentInvItem != string.Empty){
			AO.cursor.SetMouseCursor(AO.cursor.currentInvItem);
			stateon();
		}		
	}
}//end class
