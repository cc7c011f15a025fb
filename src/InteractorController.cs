/*
 * Central hub for interactor objects. It keeps the registered list, draws the hover label, opens
 * the verb popup on click and briefly marks every clickable object. Interactor instances add and
 * remove themselves through the register methods, and Hover, StopHover and Click run as coroutines
 * on this component. Instance is set in OnEnable and cleared in OnDisable. Start loads the popup
 * prefab and finds the hover text objects by name, so those scene objects must exist. TurnedOn
 * fires after a popup opens, and TurnedOff fires when turnedOff is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InteractorController : MonoBehaviour {

    public delegate void ToggleType();
    public static event ToggleType TurnedOn;
    public static event ToggleType TurnedOff;

    exSpriteBorder interactborder; // used in hover text coroutine
    SpriteFontTranslator interacttext; //used in hover text
    GameObject popupInteractMenu; // when clicking
    GameObject DoorArrow; // doorarrow in hover text

    static InteractorController instance = null;
    public static InteractorController Instance { get { return instance; } }

    /// <summary>
    /// Set by Click and cleared by turnedOff.
    /// </summary>
    private Transform _currentPopup;
    public Transform currentPopup {
        get {
            return _currentPopup;
        }
    }

    /// <summary>
    /// Blocks repeat reveals until EndReveal runs four seconds later.
    /// </summary>
    bool revealedObjects = false;
    List<Interactor> interactorObjectsList = new List<Interactor>();

    /// <summary>
    /// A second controller destroys only its component. Its OnDisable leaves the live controller
    /// registered.
    /// </summary>
    void OnEnable() {
        if (instance == null) {
            instance = this;
        } else {
            Destroy(this);
        }
    }

    void OnDisable() {
        if (instance == this) {
            instance = null;
        }
    }

    void Start() {
        popupInteractMenu = Resources.Load("PreFabs/PopUpInteractionMenu") as GameObject;
        interactborder = GameObject.Find("InteractWithTextBorder").GetComponent<exSpriteBorder>(); //hover text border
        interacttext = GameObject.Find("InteractWithText").GetComponent<SpriteFontTranslator>(); //hover text
        interacttext.GetComponent<AlignObjectBase>().Align();

        DoorArrow = interacttext.transform.Find("DoorArrowAni").gameObject;
        
    }

    public void RegisterInteractorObject(Interactor newInter) {
        // No duplicate check here; Interactor's registered flag keeps each one to a single entry.
        interactorObjectsList.Add(newInter);
    }

    public void RemoveRegisteredInteractor(Interactor InterToRem) {
        if (interactorObjectsList.Contains(InterToRem)) {
            interactorObjectsList.Remove(InterToRem);
        }
    }

    /// <summary>
    /// True from the start of hoveringText until StopHover, so Hover and StopHover know a label may
    /// be running.
    /// </summary>
    bool showingHoveringText = false;

    public void RevealInteractiveObjects() {

        // Ignored while a reveal is in progress or while AO.waiting is true.
        if (revealedObjects || AO.waiting) return;

        revealedObjects = true;
        foreach (Interactor inter in interactorObjectsList) {
            if (inter == null) continue;
            // Markers sit at height 50 over the object's x and z. The source is
            // customRevealPosition (its y used as z) when set, else the BoxCollider's bounds
            // centre, else the transform. For example, customRevealPosition (3, 8) gives (3, 50,
            // 8).
            Vector3 interactorPos = new Vector3(inter.transform.position.x, 50, inter.transform.position.z);

            if (inter.customRevealPoint) {
                interactorPos = new Vector3(inter.customRevealPosition.x, 50, inter.customRevealPosition.y);
            } else if (inter.GetComponent<BoxCollider>()) {
                BoxCollider boxCol = inter.GetComponent<BoxCollider>();
                interactorPos = new Vector3(boxCol.bounds.center.x, 50, boxCol.bounds.center.z);
                
            } 

            // Objects whose box or mesh collider is disabled get no marker.
            bool active = true;
            if (inter.GetComponent<BoxCollider>() && !inter.GetComponent<BoxCollider>().enabled) {
                active = false;
            }

            if (inter.GetComponent<MeshCollider>() && !inter.GetComponent<MeshCollider>().enabled) {
                active = false;
            }

            if (active) {
                GameObject spawn = Instantiate(Resources.Load("PreFabs/AllScenes/AdventureFramework/InteractorStar") as GameObject) as GameObject;
                SpriteFontTranslator fontter = spawn.GetComponent<SpriteFontTranslator>();
                spawn.name = "InteractorObjPos_" + inter.name;
                spawn.transform.position = interactorPos;
                // Each marker is parented to its object and destroyed after 6 s, while the lock
                // clears after 4 s, so a new reveal can overlap the old markers' last 2 s.
                spawn.transform.parent = inter.transform;
                fontter.StartBlinking(.5f);
                Destroy(spawn, 6);
            }
        }

        Invoke("EndReveal", 4);
    }

    void EndReveal() {
        revealedObjects = false;
    }

    //this enables the animation in the hovering text
    void EnableDoorAni() {


        var doorArroAni = DoorArrow.GetComponent<SpriteAnimationTranslator>();
        // Skipped while already playing, so the animation is not restarted. The arrow sits 6 units
        // below the border's lower edge.
        if (!doorArroAni.IsPlaying("DoorArrow")) {
            float yPos = interactborder.boundingRect.yMin - 6;
            DoorArrow.transform.localPosition = new Vector3(DoorArrow.transform.localPosition.x, yPos, DoorArrow.transform.localPosition.z);
            DoorArrow.GetComponent<SpriteTranslator>().enabled = true;
            doorArroAni.PlayAnim("DoorArrow");
        }

    }

    void DisableDoorAni() {
        DoorArrow.GetComponent<SpriteTranslator>().enabled = false;
        DoorArrow.GetComponent<SpriteAnimationTranslator>().StopAnimation();
    }

    /// <summary>
    /// Only one hoveringText runs at a time. The string form of StartCoroutine lets StopCoroutine
    /// stop it by name.
    /// </summary>
    public IEnumerator Hover(string objrealname, bool enableDoorAni) {

        if (enableDoorAni) {
            EnableDoorAni();
        }

        if (showingHoveringText) {
            StopCoroutine("hoveringText");

        }

        StartCoroutine("hoveringText", objrealname);
        yield return null;
    }

    IEnumerator hoveringText(string objrealname) {
        showingHoveringText = true;
        interacttext.Transparency = 0;
        interacttext.text = interacttext.GetComponent<Ex2dWrapText>().WrapText(objrealname);

        // While the cursor holds an inventory item, the label becomes 'Use <item real name> with
        // <object>'.
        for (int i = 0; i < AO.inventory.inventory.Count; i++) {
            string tempstring = AO.inventory.inventory[i];
            if (AO.cursor.currentPointer == tempstring && !AO.waiting) {
                interacttext.text = interacttext.GetComponent<Ex2dWrapText>().WrapText("Use " + AO.inventory.inventoryRealNamesGetter(i) + " with " + objrealname);
            }
        }
        // Text is set while transparent. One frame later it is shown and the border sized to
        // textRect plus 12 by 17, so 100 by 20 text gives a 112 by 37 border.
        yield return null;
        interacttext.Transparency = 1;
        interactborder.width = interacttext.textRect.width + 12.0f;
        interactborder.height = interacttext.textRect.height + 17.0f;

        interacttext.enabled = true;
        interactborder.enabled = true;
    }

    public IEnumerator StopHover() {
        // Does nothing when no label is showing. It also clears the cursor hover flag and hides
        // the door arrow.
        if (showingHoveringText) {
            StopCoroutine("hoveringText");
            AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
            interacttext.text = string.Empty;
            interacttext.enabled = false;
            interactborder.enabled = false;
            DisableDoorAni();
            showingHoveringText = false;
        }
        yield return null;
    }

    /// <summary>
    /// Stops the player if walking, stores objectState, clears the hover label and waits until the
    /// player has stopped before spawning the popup.
    /// </summary>
    public IEnumerator Click(string objrealname, int objectState) {

        if (AO.player.GetComponent<AIFollowNew>().moving) {
            AO.Instance.StopPlayerCharacterMoving();
        }

        InteractionDialogue.Instance.SetState(objectState);
        yield return StartCoroutine(StopHover());

        while (AO.player.GetComponent<AIFollowNew>().moving) {
            yield return 0;
        }

        GameObject newMenu = Instantiate(popupInteractMenu) as GameObject;
        // TurnOn receives this controller's own transform position.
        newMenu.GetComponent<TogglePopUpInteractionMenu>().TurnOn(transform.position, objrealname);
        _currentPopup = newMenu.transform;
        Transform newMenuTrans = newMenu.transform;
        // Joystick navigation gets the popup's inventory entries, then the three verb buttons
        // through AddTransformsByName.
        JoystickPadSelect.Instance.currentList = new JoystickPadSelect.TransformList(newMenuTrans, "InventoryPopOut,CurrentInventoryPic");
        JoystickPadSelect.Instance.currentList.AddTransformsByName(1, newMenuTrans, "mouseHand,mouseLook,mouseTalk");
        if (TurnedOn != null) {
            TurnedOn();
        }
    }

    /// <summary>
    /// Clears the joystick list and the popup reference, then raises TurnedOff.
    /// </summary>
    public void turnedOff() {
        JoystickPadSelect.Instance.SetCurrentList(null);
        _currentPopup = null;
        if (TurnedOff != null) {
            TurnedOff();
        }
    }


}
