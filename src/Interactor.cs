/*
 * Makes a scene object clickable and holds its per-object settings: display name, move-to point,
 * state and the verb a click triggers. On Start it registers a save entry unless dontSave is set,
 * and registers with InteractorController. It also re-registers and deregisters on enable and
 * disable. Input handlers show hover text and, on click, make this the active object for
 * InteractionDialogue, then either run touch or talk directly or ask the controller to open the
 * verb menu. A selection pulse tweens the sprite colour until stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class Interactor : MonoBehaviour {

    public bool overrideWalk = false;
    public bool allowWalkInteraction;
    public Vector3 moveToPoint;
    public bool overrideMoveToPoint;
    public float distanceToOverrideMoveTo;
    public bool moveToPointExact;
    public string objrealname = string.Empty;
    public string overrideObjectName = string.Empty;
    public bool activeobject = false;
    public bool dontSave = false;
    /// <summary>
    /// Passed to InteractionDialogue.SetState on click. Reply attributes can raise it.
    /// </summary>
    public int objectState = 1;
    public bool playAnimation = true;

    public bool DisplayDoorIcon = false;
    public bool DirectTouchInteract = false;
    public bool DirectTalkInteract = false;

    public string UniqueSaveName = string.Empty;
    public bool saveMoveToPoint = true;

    public bool customRevealPoint = false;
    public Vector2 customRevealPosition;

    public SpriteTranslator sp;

    public bool useAutoMoveToPoint;

    /// <summary>
    /// Colour restored by StopSelectedAnimation. It is taken from sp at Start only when sp had to
    /// be fetched there.
    /// </summary>
    Color originalColor = new Color(1, 1, 1, 1);
    private bool selected;

    GenericSaveController.RegesteredSaveObject newSaveObj;

   

    void Start() {

        if (sp == null) {
            sp = GetComponent<SpriteTranslator>();
            if (sp != null) {
                originalColor = sp.color;
            }
        }

         if (!dontSave) {
            List<SaveType> loadList = new List<SaveType>();
            SaveType newSaveType = new InteractorSave();
            newSaveType.SetupNonGeneric(gameObject);
            newSaveType.ExtraSetup();
            loadList.Add(newSaveType);
            // Save key is UniqueSaveName or the GameObject name, with 'Interactor' appended, so
            // 'Chest' becomes 'ChestInteractor'.
            string name = this.name;

            if (UniqueSaveName != string.Empty) {
                name = UniqueSaveName;
            }

            newSaveObj = new GenericSaveController.RegesteredSaveObject(loadList, name + "Interactor", gameObject);
            GenericSaveController.Instance.RegesterGameObjectSave(newSaveObj, false);
        }

        // Registers only if OnEnable has not already registered this object because the
        // controller was ready.
        if (!registered) {
            InteractorController.Instance.RegisterInteractorObject(this);
            registered = true;
        }
    }

    /// <summary>
    /// Reset in OnDisable, so re-enabling registers the object again.
    /// </summary>
    private bool registered = false;

    void OnEnable() {
        if (InteractorController.Instance != null && !registered) {
            InteractorController.Instance.RegisterInteractorObject(this);
            registered = true;
        }
    }

    void OnDisable() {
        if (InteractorController.Instance != null) {
            registered = false;
            InteractorController.Instance.RemoveRegisteredInteractor(this);
        }
    }

    void OnInputEnter() {
        // Ignored in iMode or while this component is disabled.
        if (GameManager.Instance.iMode || !enabled) return;

        if (objrealname != string.Empty && !AO.waiting) {
            if (DisplayDoorIcon) {
                InteractorController.Instance.StartCoroutine(InteractorController.Instance.Hover(objrealname, true));
            } else {
                InteractorController.Instance.StartCoroutine(InteractorController.Instance.Hover(objrealname, false));
            }
        }
        // The cursor hover flag is set unless the cursor is mouseWalking or overrideWalk is on.
        if (AO.cursor.currentPointer != "mouseWalking" && !overrideWalk) {
            AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = true;
        }
    }

    void OnInputExit() {
        InteractorController.Instance.StartCoroutine(InteractorController.Instance.StopHover());
    }

    void OnInputDown() {
        if (GameManager.Instance.iMode || !enabled) return;

        // Runs only while clickcheck is 0. Setting it to 1 makes later clicks skip this block for
        // as long as it stays 1.
        if (!AO.cursor.noClickevent && AO.clickcheck == 0) {
            AO.clickcheck = 1;
            InteractionDialogue.SetActiveObject(gameObject);
            SoundEffects.PlayClickSound();
            // DirectTouchInteract wins over DirectTalkInteract. Without either, Click opens the
            // popup menu.
            if (DirectTouchInteract) {
                InteractionDialogue.Instance.SetState(objectState);
                StartCoroutine(AO.controlcenter.GetComponent<InteractionDialogue>().mouseHand(InteractionDialogue.activeObjectName));
            } else if (DirectTalkInteract) {
                InteractionDialogue.Instance.SetState(objectState);
                AO.controlcenter.GetComponent<InteractionDialogue>().mouseTalk(InteractionDialogue.activeObjectName);
            } else {
                InteractorController.Instance.StartCoroutine(InteractorController.Instance.Click(objrealname, objectState));
            }

            // On mobile the hover label is cleared right after the tap.
            if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile) {
                InteractorController.Instance.StartCoroutine(InteractorController.Instance.StopHover());
            }
        }
    }

    void StopSelectedAnimation() {
        if (sp == null) {
            return;
        }

        if (selected) {
            selected = false;
        }

        // Stops every iTween tween on this object, including the repeating pulse, before restoring
        // the colour.
        iTween.Stop(gameObject);
        sp.color = originalColor;

    }

    void SelectedAnimation() {

        // Fades to green over 0.5 s, then after a 1 s delay fades back over 0.5 s. The second
        // tween's oncomplete calls this method again, so the pulse repeats until iTween.Stop.
        iTween.ValueTo(gameObject, iTween.Hash("time", .5f, "from", sp.color, "to", new Color(.4f, 1f, 0.4f, 1f), "onupdate", "ColorTo", "easetype", "linear"));
        iTween.ValueTo(gameObject, iTween.Hash("delay", 1f, "time", .5f, "from", new Color(.4f, 1f, 0.4f, 1f), "to", originalColor, "onupdate", "ColorTo", "easetype", "linear", "oncomplete", "SelectedAnimation"));
    }

    void StartSelectedAnimation() {
        // The selected flag keeps a second call from stacking another pulse.
        if (!selected && sp != null) {
            selected = true;
            SelectedAnimation();
        }
    }

    void ColorTo(Color color) {
        sp.color = color;
    }

   

}
