/*
 * Handles the inventory panel's mode buttons. On hover a button shows its description; a press
 * pulses it, clears the held-item slot, sets its own cursor icon and puts Inventory into Examine,
 * Use or Combine mode, while the exit button toggles inventory mode instead. A static field
 * remembers the highlighted button so that highlighting a new one first restores the old one's
 * normal sprite. ChangeColor events recompute each button's normal sprite index and highlight name
 * from the object's name.
 */
using UnityEngine;
using System.Collections.Generic;
public class InvButtons : MonoBehaviour {
	
	public string iconName;
	public string description;
	GameObject descObj;
	exSpriteFont spFont;
	string defaulttext;
	/// <summary>
	/// Shared by all buttons: the one currently highlighted, restored by the next stateoff.
	/// </summary>
	static GameObject activeInvIcon;
	/// <summary>
	/// Sprite index shown when not highlighted; stateoff reads it from whichever button is active.
	/// </summary>
	public int origindex = 0;
	int index;
	public string activename;
	public string type;
	SpriteTranslator InvUseWithButton;	
	static Dictionary<string, int> bsg;
	// Use this for initialization
	void OnEnable(){
		// Subscribed only while enabled, so disabled buttons miss color changes until enabled
		// again.
		changeInterfaceColors.ChangeColor += ChangeColors;
	}
	void OnDisable(){
		changeInterfaceColors.ChangeColor -= ChangeColors;
	}
	void Start () {
		
		descObj = GameObject.Find("Description");
		spFont = descObj.GetComponent<exSpriteFont>();
		defaulttext = AO.inventory.defaultdesc;
		origindex = GetComponent<SpriteTranslator>().index; 
		// The highlight sprite is the starting sprite name plus "2" until ChangeColors replaces
		// it.
		activename = GetComponent<SpriteTranslator>().CurrentSpriteName + "2";
		
		
		InvUseWithButton = GameObject.Find("InventoryUseWithButton").GetComponent<SpriteTranslator>();
	}
	
	void ChangeColors(){
		SpriteTranslator sp = GetComponent<SpriteTranslator>();
		// Names not listed keep their sprites; the exit button gets a new normal index but no
		// highlight name here.
		switch(name){
			case "InventoryExitButton" : 
				origindex = sp.GetSpriteIndex(changeInterfaceColors.currentInterfaceName+"_close");
			break;
			case "InventoryCurrentInv" : 
				origindex = sp.GetSpriteIndex(changeInterfaceColors.currentInterfaceName+"_blank");
				activename = changeInterfaceColors.currentInterfaceName+"_blank2";
			break;
			case "InventoryInteractButton" : 
				origindex = sp.GetSpriteIndex(changeInterfaceColors.currentInterfaceName+"_hand");
				activename = changeInterfaceColors.currentInterfaceName+"_hand2";
			break;
			case "InventoryLookButton" : 
				origindex = sp.GetSpriteIndex(changeInterfaceColors.currentInterfaceName+"_eye");
				activename = changeInterfaceColors.currentInterfaceName+"_eye2";
			break;
			case "InventoryUseWithButton" : 
				origindex = sp.GetSpriteIndex(changeInterfaceColors.currentInterfaceName+"_check");
				activename = changeInterfaceColors.currentInterfaceName+"_check2";
			break;
			case "InventoryCombineButton" : 
				origindex = sp.GetSpriteIndex(changeInterfaceColors.currentInterfaceName+"_combine");
				activename = changeInterfaceColors.currentInterfaceName+"_combine2";
			break;
			
			
		}
		sp.SetSprite(origindex);
	}
	
	
			
	void OnInputEnter(){//mousehasenteredBox
		// Hover is ignored while AO.waiting is set.
		if(AO.waiting){
			return;
		}
		
		spFont.text = description;
		
		
		// The use-with button leaves the cursor as it is.
		if(name != "InventoryUseWithButton"){
			AO.cursor.SetMouseCursor(CustomCursor.MousePointers.mousePointer);
		}
		
		
		if(name == "InventoryInteractButton"){
			// Without a selected item in Use mode it prompts with the last clicked world object,
			// or empty text when there is none.
			if(IconInventory.selectedInv == null || Inventory.Instance.getCurrentInvMode != Inventory.InventoryModes.Use){
				spFont.text = "Use an item with: \n" + (Inventory.Instance.lastClickedWorldObject != null ? Inventory.Instance.lastClickedWorldObject.objrealname : string.Empty);
			}else{
				spFont.text = "Use "+IconInventory.selectedInv.realName + " with: \n" + Inventory.Instance.lastClickedWorldObject.objrealname;
			}
		
		}
		
	}//end method
	
	void OnInputExit(){//mousehasexitedbox
		if(AO.waiting){
			return;
		}
		
		// The cursor is restored only when it is not this button's own icon, so a mode chosen by
		// pressing stays as the cursor after leaving.
		if(name != "InventoryUseWithButton" && AO.cursor.GetMouseCursor() != iconName){
			AO.cursor.SetMouseCursorPrevious();
		
		
		}
		
		
		spFont.text = defaulttext;
		
	}//end method
	
	
	void PushButton(){
		if(name == "InventoryExitButton"){
			PulseIcon();
			StartCoroutine(Inventory.Instance.ToggleMode());
			
		}else{
			PulseIcon();
			GameObject.Find("InventoryCurrentInv").GetComponent<CurrentInvItem>().turnOff();
			stateon();
			AO.cursor.SetMouseCursor(iconName);
			
			if(IconInventory.selectedInv != null){
				IconInventory.selectedInv.selectionBox.enabled = false;
			}
			IconInventory.selectedInv = null;
			
			// The selection was just cleared, so the use-with button is dimmed and its collider
			// turned off.
			InvUseWithButton.Transparency = TogglePopUpInteractionMenu.transparencyLevel;
			InvUseWithButton.collider.enabled = false;
			
			if(iconName == "mouseLook"){
				Inventory.Instance.SetCurrentMode(Inventory.InventoryModes.Examine);
			}
			if(iconName == "mouseHand"){
				spFont.text = "Use an item with: \n" + (Inventory.Instance.lastClickedWorldObject != null ? Inventory.Instance.lastClickedWorldObject.objrealname : string.Empty);
				Inventory.Instance.SetCurrentMode(Inventory.InventoryModes.Use);
			}
			if(iconName == "combineInv"){
				Inventory.Instance.SetCurrentMode(Inventory.InventoryModes.Combine);
			}
			
		}
		
		
	}
	
	void OnInputDown(){//mousedown
		
		PushButton();
	}//end method
	
	void OnInputUp(){//mouseup
		
		
		
		
		
		
	}//end method
	
	void PulseIcon(){
		if(Time.timeScale > 0){
			animation.Play("PulseIcon");
		}
	}
	
	public void stateon(){
		// Restores the previously highlighted button first, so only one stays highlighted.
		stateoff();
		
		activeInvIcon = gameObject;
		
		
		index = GetComponent<SpriteTranslator>().GetSpriteIndex(activename);
		GetComponent<SpriteTranslator>().SetSprite(index);
		
		
	}
	public void stateoff(){
		if(activeInvIcon !=null){
			activeInvIcon.GetComponent<SpriteTranslator>().SetSprite(activeInvIcon.GetComponent<InvButtons>().origindex);
		}
	}
	
}//end class
