/*
 * Drives one clickable inventory icon. Hovering writes a mode-dependent caption into the shared
 * Description font, and pressing starts PushButton. PushButton either toggles the inventory or
 * menu for the two named buttons, or acts on the item according to Inventory.Instance's current
 * mode. In Use mode the item is applied to the last clicked world object, and in Examine mode its
 * description is passed to chars or run as a sequence. When the cursor's pointer is combineInv,
 * CycleSelect picks the item and enables the use-with button only if the sequence XML holds a
 * matching entry. The static selectedInv is shared by every icon, so leaving any icon restores the
 * pending combine prompt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class IconInventory : MonoBehaviour
{
    public string iconName;
    public string description;
    public string talkDescription;
    public string realName;
    private GameObject descObj;
    private exSpriteFont spFont;
    private string defaulttext;
    private SpriteTranslator spCurrent;
    private int index;
    private SpriteTranslator spCurrentInv;
    private int indexInv;
    private SpriteTranslator InvUseWithButton;
    public SpriteTranslator selectionBox;
    private SpriteFontTranslator useWithText;

    void Start()
    {
        // Start finds scene objects by name, so Description, UseWithTextInventory,
        // buttonCurrentInvPicInv and InventoryUseWithButton must exist when this icon starts.
        // Otherwise Find returns null and the chained GetComponent call throws.
        descObj = GameObject.Find("Description");
        spFont = descObj.GetComponent<exSpriteFont>();
        defaulttext = AO.inventory.defaultdesc;

        spFont.text = defaulttext;

        useWithText = GameObject.Find("UseWithTextInventory").GetComponent<SpriteFontTranslator>();
        spCurrentInv = GameObject.Find("buttonCurrentInvPicInv").GetComponent<SpriteTranslator>();
        InvUseWithButton = GameObject.Find("InventoryUseWithButton").GetComponent<SpriteTranslator>();

        // The selection child is optional, and the hover, exit and press handlers check
        // selectionBox for null before using it.
        if(transform.Find("selection") != null)
            selectionBox = transform.Find("selection").GetComponent<SpriteTranslator>();
    }

    /// <summary>
    /// The first icon picked while combining. It is static and shared by all icons, and it is set
    /// only in CycleSelect, when it is still null.
    /// </summary>
    public static IconInventory selectedInv;

    void OnInputEnter()
    {
        if(AO.waiting)
            return;

        // The plain name is the fallback, and each mode branch below replaces it with a wrapped
        // prompt. Combine needs both a cursor item and a selected icon: with Rope selected and
        // Hook hovered, the caption reads "Combine Rope with:" followed by the wrapped "Hook".
        spFont.text = realName;

        if(AO.cursor.currentInvItem != string.Empty && selectedInv != null && Inventory.Instance.getCurrentInvMode == Inventory.InventoryModes.Combine){
            spFont.text = spFont.GetComponent<Ex2dWrapText>().WrapText("Combine " + selectedInv.realName + " with: \n" + useWithText.GetComponent<Ex2dWrapText>().WrapText(realName));
        }else if(Inventory.Instance.getCurrentInvMode == Inventory.InventoryModes.Examine){
            spFont.text = spFont.GetComponent<Ex2dWrapText>().WrapText("Examine:\n" + realName);
        }else if(Inventory.Instance.getCurrentInvMode == Inventory.InventoryModes.Use){
            // Use mode reads lastClickedWorldObject, so that object must be set before the
            // inventory is in Use mode.
            spFont.text = spFont.GetComponent<Ex2dWrapText>().WrapText("Use " + realName + " with: \n" + Inventory.Instance.lastClickedWorldObject.objrealname);
        }

        if(selectionBox != null)
            selectionBox.enabled = true;
    }

    /// <summary>
    /// Repeats the hover logic while the input stays, so the caption follows mode changes made
    /// during hovering.
    /// </summary>
    void OnInputStay()
    {
        OnInputEnter();
    }

    void PulseIcon()
    {
        animation.Play("PulseIcon");
    }

    void OnInputExit()
    {
        // Leaving an icon that is not the selected one clears the caption and its highlight.
        // Whenever a combine selection exists, the caption falls back to "Combine X with:", and
        // the selected icon keeps its highlight.
        if(selectedInv != this){
            spFont.text = string.Empty;

            if(selectionBox != null)
                selectionBox.enabled = false;

            if(selectedInv != null)
                spFont.text = spFont.GetComponent<Ex2dWrapText>().WrapText("Combine " + selectedInv.realName + " with:");
        }else if(selectedInv != null){
            spFont.text = spFont.GetComponent<Ex2dWrapText>().WrapText("Combine " + selectedInv.realName + " with:");
        }
    }

    IEnumerator PushButton()
    {      
        // Runs after the end of the frame. The two menu buttons first mark the cursor as hovering,
        // then exactly one branch runs: inventory toggle, menu toggle, Use, Examine, combine pick,
        // or the default item interaction.
        yield return new WaitForEndOfFrame();
        if (name == "buttonInventory" || name == "buttonMenu")
        {
            if (!AO.cursor.noClickevent)
            {
                AO.cursor.CursorPointerMode(true);
                AO.cursor.mouseHoveringOverObject = true;
            }
            else if (AO.cursor.noClickevent)
            {
                AO.cursor.mouseHoveringOverObject = true;
            }
        }

        InteractionDialogue.SetActiveObject(gameObject);
        

       if(name == "buttonInventory" && !AO.cursor.noClickevent){
				// The pulse and the 0.1 s wait run only while time is not paused, because
				// WaitForSeconds uses scaled time and would never finish at timeScale 0.
				if(Time.timeScale > 0)
				{
					PulseIcon();
		            yield return new WaitForSeconds(.1f);
				}
		        
                Inventory.Instance.fromMenuButton = true;
                StartCoroutine (Inventory.Instance.ToggleMode());
        }else if(name == "buttonMenu" && !AO.cursor.noClickevent){
				CancelInteraction.ForceOff();
				if(Time.timeScale > 0)
				{
					PulseIcon();
		            yield return new WaitForSeconds(.1f);
				}
		        
		        StartCoroutine (MainMenuEx2d.Instance.Toggle(true));
        }else if(Inventory.Instance.getCurrentInvMode == Inventory.InventoryModes.Use){
            StartCoroutine (UseItem());
        }else if(Inventory.Instance.getCurrentInvMode == Inventory.InventoryModes.Examine){
            // A description such as "RUNSEQUENCE: Open Door" closes the inventory and starts the
            // sequence named after the prefix with all spaces removed, here "OpenDoor".
            if(description.StartsWith("RUNSEQUENCE")){
                StartCoroutine (Inventory.Instance.ToggleMode());
                SequenceController.Instance.StartSequence(description.Replace("RUNSEQUENCE:",string.Empty).Replace(" ",string.Empty));
            }else{
                // PushButton resumes only after the chars coroutine finishes, and the wait icon
                // stays on until then.
                AO.MouseWaitIcon(true);
                yield return StartCoroutine(AO.Instance.chars(description, "none"));
                AO.MouseWaitIcon(false);
            }
        }else if(AO.cursor.currentPointer == "combineInv"){
            CycleSelect();
        }else{
            inventoryItems ();
        }
        
        // Clears the hover flag that was set for the two menu buttons at the start.
        if(name == "buttonInventory" || name == "buttonMenu"){
			if (!AO.gamePointer.GetComponent<CustomCursor>().noClickevent)
			{
				AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			}
			else if (AO.gamePointer.GetComponent<CustomCursor>().noClickevent)
			{
				AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			}
		}
        
        // On mobile the caption is rebuilt after the press, and the highlight is then switched
        // off.
        if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile){
			OnInputEnter();
		}
        
        if(selectionBox != null)
            selectionBox.enabled = false;
        
    }

    void OnInputDown()
    {
        if(AO.waiting)
            return;

        // The press runs as a coroutine so it can wait on the pulse animation and on dialogue.
        // Presses are ignored while AO.waiting is set.
        StartCoroutine(PushButton());
    }
    void OnInputUp()
    {
        if(AO.waiting)
            return;

        // On the default platform a release acts like leaving the icon. On mobile it rebuilds the
        // hover caption.
        if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default){
            OnInputExit();
        }else{
            OnInputEnter();
        }
    }
    void inventoryItems()
    {
        for (int i = 0; i < AO.inventory.inventory.Count; i++)
        {
            string invitems = AO.inventory.inventory[i];

            if (AO.cursor.currentPointer == invitems)
            {
                // Started on AO.Instance rather than on this icon, so the coroutine's lifetime
                // follows that object. One coroutine starts for each inventory entry equal to the
                // current pointer.
                AO.Instance.StartCoroutine(AO.controlcenter.GetComponent<InteractionDialogue>().InventoryItems(invitems));

				if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile){
					OnInputExit();
				}
            }
        }
    }
    IEnumerator UseItem()
    {
        // Makes this item the cursor item, turns off the menu buttons, shows the item's sprite in
        // the current-item slot, and closes the inventory.
        AO.cursor.SetMouseCursor(iconName);

        AO.gamePointer.GetComponent<CustomCursor>().currentInvItem = iconName;
        GameObject.Find("InventoryMenuButtons").BroadcastMessage("stateoff");

        spCurrentInv.enabled = true;
        spCurrentInv.SetSprite(spCurrentInv.GetSpriteIndex(iconName));
        spCurrentInv.transform.parent.GetComponent<CurrentInvItem>().stateon();

        spCurrentInv.transform.parent.GetComponent<CurrentInvItem>().stateon();
        AO.Instance.StartCoroutine (Inventory.Instance.ToggleMode());
        // The one-frame yield lets the toggle coroutine advance before previousPointer is cleared
        // and the item is used on lastClickedWorldObject.
        yield return null;
        AO.cursor.previousPointer = string.Empty;
        InteractionDialogue.SetActiveObject(Inventory.Instance.lastClickedWorldObject.gameObject);
        InteractionDialogue.Instance.UseCurrentInvItem();
    }

    public void CycleSelect()
    {
        // Selects this item for combining by setting the cursor, the "Selected item" text and the
        // current-item sprite, then highlighting the icon.
        AO.cursor.SetMouseCursor(iconName);

         useWithText.text = "Selected item: \n" + useWithText.GetComponent<Ex2dWrapText>().WrapText(realName);
        

        AO.gamePointer.GetComponent<CustomCursor>().currentInvItem = iconName;

        spCurrentInv.enabled = true;
        spCurrentInv.SetSprite(spCurrentInv.GetSpriteIndex(iconName));
        spCurrentInv.transform.parent.GetComponent<CurrentInvItem>().stateon();

        spCurrentInv.transform.parent.GetComponent<CurrentInvItem>().stateon();

        selectionBox.enabled = true;
		
		if(selectedInv == null){
			selectedInv = this;
		}
		
		// A later pick while another icon is selected updates the cursor item but turns this
		// icon's highlight back off. selectedInv stays the first icon.
		if(selectedInv != this){
			selectionBox.enabled = false;
		}
        
        InvUseWithButton.Transparency = 1;
        
        InvUseWithButton.collider.enabled = true;
        
        // The lookup key is the object's name, or its overrideObjectName when that is set, with a
        // state suffix unless the state is 1. For example, Door in state 2 with item key queries
        // //Inventory/item[@id='key']/obj[@id='DoorState2'].
        string state = Inventory.Instance.lastClickedWorldObject.gameObject.GetComponent<Interactor>().objectState.ToString();
        string obname = Inventory.Instance.lastClickedWorldObject.gameObject.name;
        
        if(Inventory.Instance.lastClickedWorldObject.GetComponent<Interactor>()){
			Interactor thisInteractor = Inventory.Instance.lastClickedWorldObject.GetComponent<Interactor>();
			
			if(thisInteractor.overrideObjectName != string.Empty){
				obname = thisInteractor.overrideObjectName;
			}
			
		}
        
        if(state != "1"){
            obname += "State" + state;
        }
        
        XmlNode node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode("//Inventory/item[@id='"+iconName+"']/obj[@id='"+obname+"']");
        
        // With no matching entry, the use-with button is dimmed to the shared transparency level
        // and its collider is disabled, so it cannot be clicked.
        if(node == null){
			InvUseWithButton.GetComponent<SpriteTranslator>().Transparency = TogglePopUpInteractionMenu.transparencyLevel;
			InvUseWithButton.collider.enabled = false;
			
		}	
    }
}
