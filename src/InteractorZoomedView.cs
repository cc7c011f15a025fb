/*
 * An interactable object in a zoomed view. A click makes it the active object, passes its state to
 * InteractionDialogue and then runs talk, look, hand or inventory use, depending on the current
 * pointer. When dontSave is false, its objectState is saved and restored through the save system's
 * early events.
 */
using UnityEngine;

public class InteractorZoomedView : MonoBehaviour {

	public bool allowHand;
	public bool dontSave = true;
	public int objectState = 1;

	void OnEnable() {
		// Subscribing and unsubscribing use the same flag, so dontSave should not change while the
		// component is enabled.
		if (!dontSave) {
			SaveSystemV1.SaveEarly += Save;
			SaveSystemV1.LoadEarly += Restore;
		}
	}
	
	void OnDisable() {
		if (!dontSave) {
			SaveSystemV1.SaveEarly -= Save;
			SaveSystemV1.LoadEarly -= Restore;
		}
	}
	
	
	void OnInputEnter () {
	}
	
	
	void OnInputExit () {
	}
	
	
	void OnInputDown () {
		InteractionDialogue.SetActiveObject(this.gameObject);
		InteractionDialogue.Instance.SetState(objectState);

		// Actions are skipped when the cursor blocks click events or AO.clickcheck is nonzero.
		if (!AO.gamePointer.GetComponent<CustomCursor>().noClickevent && AO.clickcheck == 0) {
			switch (AO.cursor.currentPointer) {
				
			case "mouseWalking":
				break;
				
				
			case "mouseTalk" :
				AO.controlcenter.GetComponent<InteractionDialogue>().mouseTalk(name + "mouseTalk");
				break;
				
				
			case "mouseHand" :
				if (allowHand) {
					StartCoroutine(AO.controlcenter.GetComponent<InteractionDialogue>().mouseHand(name));
				}
				break;
				
				
			case "mouseLook" :
				AO.controlcenter.GetComponent<InteractionDialogue>().mouseLook(name + "mouseLook");
				break;
				
			// Any other pointer name is treated as an inventory item name.
			default : //inventory.

				inventoryItems ();
				break;	
			} //switch
		} //system clicking off
	} //onInputDown
	
	
	void inventoryItems () {
		for (int i = 0; i < AO.inventory.inventory.Count; i++) {
			string item = AO.inventory.inventory [i];
			
			if (AO.cursor.currentPointer == item) {
				StartCoroutine(AO.controlcenter.GetComponent<InteractionDialogue>().InventoryItems(item));
			}
		}
	}
	
	
	void OnInputUp () {
	}

	void Save() {
		// The key is the object name plus objectState, so objects that share a name share one
		// saved value.
		ES2.Save<int>(objectState, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "objectState");
	}
	
	void Restore() {
		if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "objectState")) {
			objectState = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "objectState");
		}
	}
}
