/*
 * Controls the pop-up interaction menu. TurnOn reads the genericReplies section of the sequence
 * XML, dims and disables the talk, look and hand buttons that have no reply for the active
 * object's state, and recolors the buttons for the current interface. It then places the menu
 * beside the active object in the pop-up camera and freezes time. ReturnToPreviousTimeScale
 * restores normal speed. TurnOff moves the menu away, disables its collider, resets fast-forward
 * and the interactor controller, and destroys the menu object.
 */
using UnityEngine;
using System.Xml;

public class TogglePopUpInteractionMenu : MonoBehaviour {

	float previousTimeScale;
	XmlNode currentDocGenReplies;

	/// <summary>
	/// The transparency given to disabled buttons, exposed read-only through transparencyLevel.
	/// </summary>
	static float transparencyLevelForOff = 0.4f;
	public static float transparencyLevel { get { return transparencyLevelForOff; } }
	
	private bool attrbExists(XmlNode node, string attrName) {
		if (node.Attributes[attrName]!=null)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// The attribute must exist, because its Value is read directly.
	/// </summary>
	private bool attrbValue(XmlNode node, string attrb, string attrbValue) {
		if (node.Attributes[attrb].Value == attrbValue)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// Looks for the obj node whose state and id match the active object, then for its type child
	/// whose id is nodeName. A type node with no children means there is no reply, so the button is
	/// dimmed and disabled.
	/// </summary>
	void TurnOffButton(string buttonName, string nodeName) {
		string currentNodeId = InteractionDialogue.activeObjectName;
		string currentState = InteractionDialogue.Instance.activeObjState.ToString();
		XmlNode currentObjNode = null;
		
		// Get current state
		foreach( XmlNode node in currentDocGenReplies) {			
			if ((node.Name == "obj") 
				&& (attrbValue(node, "state", currentState)) 
				&& (attrbValue(node, "id", currentNodeId))) {
				foreach (XmlNode subnode in node) {
					if ((subnode.Name == "type") && (subnode.Attributes["id"].Value == nodeName)) {
						currentObjNode = subnode;
						// The break only leaves the inner loop, so a later matching obj node can
						// still replace the result, and the last match wins.
						break;				
					}	
				}
			}
		}
		
		// When no type node is found, the button is left enabled.
		if (currentObjNode == null) {
			Debug.Log("XML Error, NODE " + currentNodeId + " does not exist");
			return;
		}

		//check state and set up

		if (!currentObjNode.HasChildNodes)
			if (buttonName == "mouseHand") {
				// The hand button stays on for objects tagged Pickup, even when there is no touch
				// reply.
				if (InteractionDialogue.activeObject.tag != "Pickup") {
					buttonOff(buttonName);
				}
			} else {
				buttonOff(buttonName);
			}
	}
	
	void buttonOff (string buttonName) {
		// The button is found by child name; it keeps its sprite but becomes see-through and
		// cannot be clicked.
		GameObject curButtonToTurnOff = transform.Find(buttonName).gameObject;
		curButtonToTurnOff.GetComponent<SpriteTranslator>().Transparency = transparencyLevelForOff;
		curButtonToTurnOff.collider.enabled = false;	
	}
	
	public void TurnOffInventoryButton () {
		bool curItemInInv = false;
		GameObject curButtonToTurnOff = transform.Find("CurrentInventoryPic").gameObject;
		string currentInvItem = curButtonToTurnOff.GetComponent<SpriteTranslator>().CurrentSpriteName;
		string currentObjectState = InteractionDialogue.activeObject.GetComponent<Interactor>().objectState.ToString();
		string modifiedCurrentState = InteractionDialogue.activeObjectName;
		// State 1 uses the plain object name, and other states append State and the number: an
		// object named A in state 3 looks up AState3.
		if (currentObjectState != "1") {
			modifiedCurrentState = modifiedCurrentState + "State" + currentObjectState;
		}
	
		// The inventory picture stays usable only when the held item has a sub-item entry for this
		// object and state.
		Inventory.InvItem.subItem returnedSubItem = Inventory.Instance.ReturnSubItem(currentInvItem, modifiedCurrentState);	
		
		if (returnedSubItem != null) {
			curItemInInv = true;
		}
		
		if (!curItemInInv) {
			curButtonToTurnOff.GetComponent<SpriteTranslator>().Transparency = transparencyLevelForOff;
			curButtonToTurnOff.collider.enabled = false;	
		}
	}

	public void TurnOn(Vector3 targetPos, string description) {

		// This must be loaded before the TurnOffButton calls, because they search it.
		currentDocGenReplies = SequenceController.Instance.sequenceDoc.SelectSingleNode("//genericReplies");

		TurnOffButton("mouseTalk", "talk");
		TurnOffButton("mouseLook", "look"); 
		TurnOffButton("mouseHand", "touch");
		ChangeColors();
		
		transform.Find("ItemTextUse").GetComponent<Ex2dWrapText>().displayWrapTextThisObject(description);
		// The menu is parented to the pop-up camera so that it follows that camera.
		transform.parent = AO.pCam.transform;

		// time to move it to the side
		Vector3 cameraTargetPos = AO.camera2d.WorldToScreenPoint(targetPos);
		Vector3 c;
		float cameraTargetScreenX, cameraTargetScreenY;
		
		// The target is taken into 2D camera screen space and then into the pop-up camera's world
		// space, mapping the point between the two cameras.
		cameraTargetPos = AO.camera2d.WorldToScreenPoint(targetPos);
		cameraTargetScreenX = cameraTargetPos.x;
		cameraTargetScreenY = cameraTargetPos.y;

		transform.position = AO.camera2d.ScreenToWorldPoint(new Vector3(cameraTargetScreenX, cameraTargetScreenY, 0));

		cameraTargetPos = AO.camera2d.WorldToScreenPoint(transform.position);
		transform.position = AO.pCam.ScreenToWorldPoint (cameraTargetPos) ;
		
		// Objects on the left half of the 2D view place the menu at a quarter of the screen width,
		// and others at the middle; vertically it is always centered. A width of 1024 gives x 256
		// or 512.
		if (AO.camera2d.WorldToViewportPoint(InteractionDialogue.activeObject.transform.position).x < 0.5f) {
			cameraTargetScreenX = Screen.width / 4;
		} else {
			cameraTargetScreenX = Screen.width / 2;
		}
		
		cameraTargetScreenY = Screen.height / 2;
		
		c = AO.pCam.ScreenToWorldPoint(new Vector3(cameraTargetScreenX, cameraTargetScreenY, cameraTargetPos.z));
		transform.position = c;
		
		// The local z is fixed at 33 after placement.
		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,33);
		
		//  end move
		
		collider.enabled = true;		
		
		// Time is frozen while the menu is open, and the previous scale is kept for
		// ReturnToPreviousTimeScale.
		previousTimeScale = Time.timeScale;
		Time.timeScale = 0;
	}

	/// <summary>
	/// Sets each known child's sprite to the current interface name plus a suffix; children with
	/// other names are left alone.
	/// </summary>
	void ChangeColors () {
			foreach (Transform child in transform) {
					switch (child.name) {
						case "mouseTalk":
							child.GetComponent<SpriteTranslator> ().SetSprite (changeInterfaceColors.currentInterfaceName + "_talk");
							break;
						case "mouseLook":
							child.GetComponent<SpriteTranslator> ().SetSprite (changeInterfaceColors.currentInterfaceName + "_eye");
							break;
						case "mouseHand":
							child.GetComponent<SpriteTranslator> ().SetSprite (changeInterfaceColors.currentInterfaceName + "_hand");
							break;
						case "InventoryPopOut":
							child.GetComponent<SpriteTranslator> ().SetSprite (changeInterfaceColors.currentInterfaceName + "_inventory");
							break;
						case "BackgroundPopup":
							exSpriteBorder sprite = child.GetComponent<exSpriteBorder>();
							// The background frame uses the atlas entry textbak_ plus the
							// interface name.
							sprite.SetBorder(sprite.guiBorder, sprite.atlas, sprite.atlas.GetIndexByName("textbak_" + changeInterfaceColors.currentInterfaceName));
							break;
						case "InventoryPopOutBlank":
							child.GetComponent<SpriteTranslator> ().SetSprite (changeInterfaceColors.currentInterfaceName + "_blank");
							break;
		}
		
		
		
		}
	
	}

	public void ReturnToPreviousTimeScale() {
		// The stored scale is overwritten on the next line, so this always resumes at a time scale
		// of 1.
		Time.timeScale = previousTimeScale;
		// there was some bugginess with relative time scale...
		Time.timeScale = 1f;
	}
	
	/// <summary>
	/// Works the same as CancelInteraction.ForceOff: it finds the spawned clone by name and closes
	/// it if it exists.
	/// </summary>
	public static void TryForceOff() {
		GameObject menuObj = GameObject.Find("PopUpInteractionMenu(Clone)");
		if (menuObj != null) {
			menuObj.GetComponent<TogglePopUpInteractionMenu>().TurnOff();
		}
	}
	
	public void TurnOff () {
		// The menu is moved off-screen and made unclickable first, because Destroy only takes
		// effect at the end of the frame.
		transform.localPosition = new Vector3(5000,5000,0);
		collider.enabled = false;
		FastForward.Instance.ResetTime();
		InteractorController.Instance.turnedOff();
		Destroy(this.gameObject); //vs destroying just the parent
	}
	
}
