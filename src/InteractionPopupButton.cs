/*
 * One button of the pop-up interaction menu. On hover it swaps to a highlighted sprite and shows a
 * short description in the menu's text. On click it restores time, moves the menu out of view,
 * runs the chosen action on InteractionDialogue's active object, and then closes the menu. The
 * action is chosen by the GameObject's name, which is also written into InteractionDialogue as the
 * interaction type.
 */
using UnityEngine;

public class InteractionPopupButton : MonoBehaviour {

	TogglePopUpInteractionMenu menu;

	public exAtlas invAtlas;
	SpriteTranslator sp;
	SpriteFontTranslator descTxt;
	
	void Start () {
		menu = transform.parent.GetComponent<TogglePopUpInteractionMenu> ();

		// The held inventory item's picture is shown only when an item is held.
		if (AO.cursor.currentInvItem != string.Empty && name == "CurrentInventoryPic") {
			GetComponent<SpriteTranslator> ().SetSprite (AO.cursor.currentInvItem, invAtlas);
		}
		
		sp = GetComponent<SpriteTranslator> ();
		
		switch (name) {
		case "CurrentInventoryPic":
			// For the inventory picture, hover highlighting goes to the blank frame behind it, not
			// to the item's own sprite.
			sp = transform.parent.Find("InventoryPopOutBlank").GetComponent<SpriteTranslator>();
			menu.TurnOffInventoryButton();
			break;
		default:
			break;
			
		}
		descTxt = menu.transform.Find("descText").GetComponent<SpriteFontTranslator>();
	}
	

	


	void OnInputDown () {

			SoundEffects.PlayClickSound();
			menu.ReturnToPreviousTimeScale();
			// The menu is moved far off before Decide, so it is out of view while the action
			// starts; TurnOff then destroys it.
			menu.transform.localPosition = menu.transform.localPosition + new Vector3(5000,5000,5000);
			Decide ();
			menu.TurnOff ();	
	}

	void OnInputEnter () {
		// Highlighted sprites share the base name plus a trailing 2, and OnInputExit strips the
		// last character, so a sprite X becomes X2 and then X again.
		sp.SetSprite (sp.CurrentSpriteName + "2");
		string descriptionText = string.Empty;
		switch (name) {
			case "mouseHand":
				descriptionText = "Interact with";			
				break;

			case "mouseLook":
				descriptionText = "Examine";
				break;

			case "mouseTalk":
				descriptionText = "Talk to";
				break;

			case "InventoryPopOut":
				descriptionText = "Open inventory";
				break;
			case "CurrentInventoryPic":
				descriptionText = "Use with";
				break;
		}
		descTxt.text = descriptionText;
	}

	void OnInputExit () {
		string spriteName = sp.CurrentSpriteName.Remove(sp.CurrentSpriteName.Length - 1);
		sp.SetSprite (spriteName);
		descTxt.text = string.Empty;
	}

	void Decide () {
		AO.cursor.previousPointer = string.Empty;
		InteractionDialogue.Instance.interactionType = this.name;

		switch (name) {
		case "mouseWalk" :
			break;

		case "mouseTalk" :			
			AO.controlcenter.GetComponent<InteractionDialogue>().mouseTalk(InteractionDialogue.activeObject.name + "mouseTalk");
			break;

		case "mouseHand" :
			StartCoroutine(AO.controlcenter.GetComponent<InteractionDialogue>().mouseHand(InteractionDialogue.activeObject.name));
			break;
			
		case "mouseLook" :
			AO.controlcenter.GetComponent<InteractionDialogue>().mouseLook(InteractionDialogue.activeObject.name + "mouseLook");
			break;

		case "CurrentInventoryPic":
			inventoryItems();
			break;
		// In the Briberio level, while the inventory instructions are still unread, this plays the
		// instruction sequence instead of opening the inventory.
		case "InventoryPopOut":
			//Hack for Briberio + inventory
			if ( (Application.loadedLevelName == "Briberio") 
				&& (GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default)
				&& (! (GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readInventoryInstructions)))
			) {
				SequenceController.Instance.StartSequence("InventoryInstructions");
			}
			else {
				AO.Instance.StartCoroutine(Inventory.Instance.ToggleMode());			
			}
			break;

		}		
	}
	
	
	
	/// <summary>
	/// Starts the use-with dialogue for the held item once for each matching entry in the inventory
	/// list; if the item is not in the list, nothing happens.
	/// </summary>
	void inventoryItems ()
	{
		for (int i = 0; i < AO.inventory.inventory.Count; i++) {
			string item = AO.inventory.inventory [i];
			
			if (AO.cursor.currentInvItem == item) {
				AO.Instance.StartCoroutine(InteractionDialogue.Instance.InventoryItems(item));
			}
		}
	}
}
