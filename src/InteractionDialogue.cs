/*
 * Runs the player's verb responses (talk, look, touch, walk, or using an inventory item on
 * something) for the object clicked last. SetActiveObject records that object and its lookup name
 * in static fields, and SetState stores its state number. The verb methods then read both to pick
 * reply nodes from the sequence XML document or subitems from Inventory. Each reply either plays
 * its speech or starts a named sequence. Random replies come from genericReplies and fall back to
 * the 'default' object, and their attributes can first walk the player over, change the inventory
 * or open overlays. Instance is assigned in Awake, and SetActiveObject writes through it, so no
 * click can be handled before Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class InteractionDialogue : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake and cleared on quit. SetActiveObject writes lastClickedInteractor through
    /// it.
    /// </summary>
    private static InteractionDialogue instance;
    public static InteractionDialogue Instance { get { return instance; } }
    public Interactor lastClickedInteractor;

    /// <summary>
    /// Target of every speech, movement and reply lookup below. Start seeds it with the object
    /// tagged Player, so a verb used before any click acts on the player.
    /// </summary>
    public static GameObject activeObject;
    /// <summary>
    /// Lookup name: the Interactor's overrideObjectName when non-empty, otherwise the GameObject
    /// name.
    /// </summary>
    public static string activeObjectName = string.Empty;
    /// <summary>
    /// Only read here. It selects the fncName element whose speak children Speak and SpeakEvent
    /// use.
    /// </summary>
    public static string activeFnName;
    /// <summary>
    /// Speaker for replies that name no spkChar. switchPlayer replaces it.
    /// </summary>
    public string defaultcharacterspeaking;
    /// <summary>
    /// Index of the previous random reply. At -1 the first draw is never rerolled. SpeakRandomReply
    /// and randomReplyBuilder share it, so a draw in one affects the next draw in the other.
    /// </summary>
    private int oldRandomNum = -1;
    public string interactionType = string.Empty;
    /// <summary>
    /// State number matched against the state attribute of genericReplies obj nodes and handed to
    /// sequences. It starts at 1 and is replaced through SetState before click-driven verbs.
    /// </summary>
    private int objState = 1;

    void Awake() {
        instance = this;
    }

    void OnApplicationQuit() {
        instance = null;
    }

    public string[] mouseTalkarray = new string[4];
    public string[] mouseLookarray = new string [0];

    private static Dictionary<string, int> bss;
    /// <summary>
    /// Example: an object named 'Door01' whose Interactor has overrideObjectName 'door' becomes
    /// 'door', and without an Interactor it stays 'Door01'. Only objects with an Interactor update
    /// lastClickedInteractor; otherwise the previous value remains.
    /// </summary>
    public static void SetActiveObject(GameObject obj) {
        activeObject = obj;
        if (obj.GetComponent<Interactor>()) {
            Interactor currentInteractor = obj.GetComponent<Interactor>();
            Instance.lastClickedInteractor = currentInteractor;
            if (currentInteractor.overrideObjectName != string.Empty) {
                activeObjectName = currentInteractor.overrideObjectName;
            } else {
                activeObjectName = obj.name;
            }
        } else {
            activeObjectName = obj.name;
        }
    }

    void Start() {
        activeObject = GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// Speaks literal text rather than an id lookup, and finishes only when the coroutine it starts
    /// on AO.Instance finishes.
    /// </summary>
    public IEnumerator SpeakSp(string character, string text) {
        yield return StartCoroutine(AO.Instance.Speak(character, text, activeObject));
    }

    public IEnumerator Speak(string character, string id) {
        // Looks up the speak element with this id under the fncName whose id equals activeFnName,
        // and passes its inner text on.
        XmlNode node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode("//functions/fncName[@id='" + activeFnName + "']/speak[@id='" + id + "']");
        yield return StartCoroutine(AO.Instance.Speak(character, node.InnerText, activeObject));
    }

    public IEnumerator SpeakEvent(string character, string id) {
        XmlNode node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode("//functions/fncName[@id='" + activeFnName + "']/speak[@id='" + id + "']");
        yield return StartCoroutine(AO.Instance.SpeakEvent(character, node.InnerText, activeObject));
    }

    /// <summary>
    /// Walks only when the active object has an Interactor; otherwise it ends at once. A positive
    /// distanceToOverrideMoveTo is a reach limit. With limit 5, a player 7 units away skips the
    /// walk, while one 3 units away walks. A zero or negative limit disables the check.
    /// </summary>
    public IEnumerator movetopointfunction() {
        if (activeObject.GetComponent<Interactor>()) {
            Interactor activeObj = activeObject.GetComponent<Interactor>();

            if (activeObj.distanceToOverrideMoveTo > 0) {
                float dist = Vector3.Distance(AO.player.transform.position, activeObj.transform.position);
                print(dist);
                if (dist >= activeObj.distanceToOverrideMoveTo) {
                    yield break;
                }
            }

            yield return StartCoroutine(AO.Instance.movetopointfunction(activeObj.moveToPoint, activeObj.overrideMoveToPoint, activeObj.moveToPointExact, activeObject, activeObj.playAnimation));
        }
    }   

    public IEnumerator waitMove() {
        yield return StartCoroutine(AO.Instance.waitMove(activeObject));
    }

    public IEnumerator waitMoveExact() {
        yield return StartCoroutine(AO.Instance.waitMoveExact(activeObject));
    }

    /// <summary>
    /// Sets who speaks replies without spkChar and hands filename to SequenceController.SwitchFile.
    /// </summary>
    public void switchPlayer(string characterName, string filename) {
        defaultcharacterspeaking = characterName;
        SequenceController.Instance.SwitchFile(filename);
    }

    public void SetState(int state) {
        objState = state;
    }

    public int activeObjState {
        get {
            return objState;
        }
    }

    /// <summary>
    /// The reply lookup starts from activeObject.name, which SpeakRandomReply swaps for any
    /// overrideObjectName. The reply runs as its own coroutine, so this returns before any speech
    /// ends.
    /// </summary>
    public void mouseTalk(string funcName) {

        AO.MouseWaitIcon(true);

        StartCoroutine(SpeakRandomReply("talk", activeObject.name));
    }

    /// <summary>
    /// Same flow as mouseTalk with the 'look' reply type.
    /// </summary>
    public void mouseLook(string funcName) {


        AO.MouseWaitIcon(true);

        StartCoroutine(SpeakRandomReply("look", activeObject.name));
    }

    /// <summary>
    /// Objects tagged Pickup take the pickup path, and anything else gets a random 'touch' reply.
    /// Both run as separate coroutines, so this one ends after a single frame without waiting for
    /// them.
    /// </summary>
    public IEnumerator mouseHand(string funcName) {

        if (activeObject.tag == "Pickup") {
            StartCoroutine(PickupmouseHand(funcName));
        } else {
            StartCoroutine(RandommouseHand());
        }
        yield return null;
    }

    /// <summary>
    /// Walks to the object first, then adds it to the inventory under overrideObjectName or,
    /// failing that, funcName.
    /// </summary>
    public IEnumerator PickupmouseHand(string funcName) {

        AO.MouseWaitIcon(true);

        yield return StartCoroutine(movetopointfunction());

        // Clears the hover flag that Interactor.OnInputEnter set on the cursor.
        AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
        
        if (activeObject.GetComponent<Interactor>().overrideObjectName != string.Empty) {
            AO.inventory.addinv(activeObject.GetComponent<Interactor>().overrideObjectName);
        } else {
            AO.inventory.addinv(funcName);
        }

        AO.player.GetComponent<AngleToTarget>().target = AO.mouseTarget.transform;
        // The scene object is found by funcName with GameObject.Find, and its SpriteTranslator and
        // collider are then disabled.
        GameObject tempGameObj = GameObject.Find(funcName);
        tempGameObj.GetComponent<SpriteTranslator>().enabled = false;
        tempGameObj.collider.enabled = false; 

        AO.MouseWaitIcon(false);
    }

    public IEnumerator RandommouseHand() {

        yield return StartCoroutine(SpeakRandomReply("touch", activeObject.name));
        
    }

    public void mouseWalking(string funcName) {
        StartCoroutine(SpeakRandomReply("walk", activeObject.name));
    }

    /// <summary>
    /// Does nothing when no item is held. It starts InventoryItems once per inventory entry equal
    /// to the held item, on AO.Instance rather than on this component.
    /// </summary>
    public void UseCurrentInvItem() {
        if (AO.cursor.currentInvItem == string.Empty) return;

        for (int i = 0; i < AO.inventory.inventory.Count; i++) {
            string tempstring = AO.inventory.inventory[i];
            if (AO.cursor.currentInvItem == tempstring) {
                AO.Instance.StartCoroutine(InventoryItems(tempstring));
            }
        }
    }

    /// <summary>
    /// Resolves the result of using invName on the active object. It builds an object key, then
    /// tries Inventory subitems and, only if none match, the sequence XML. Each source tries
    /// invName on the key, then the reversed pairing for INV-prefixed keys, then invName's
    /// 'default' entry. The XML source adds a generic DefaultReaction as its last fallback.
    /// </summary>
    public IEnumerator InventoryItems(string invName) {

        AO.MouseWaitIcon(true);

        
        string activeObjname = activeObject.name;

        if (activeObject.GetComponent<Interactor>() != null && activeObject.GetComponent<Interactor>().overrideObjectName != string.Empty) {
            activeObjname = activeObject.GetComponent<Interactor>().overrideObjectName;
        }

        // Example: an Interactor named 'Chest' in state 2 gives the key 'ChestState2', and in
        // state 1 the key stays 'Chest'. Objects without an Interactor use their plain GameObject
        // name.
        if (activeObject.GetComponent<Interactor>() != null) {
            if (AO.GetObjectState(activeObject) > 1) {
                activeObjname = activeObjname + "State" + AO.GetObjectState(activeObject).ToString();
            }
        } else {
            activeObjname = activeObject.name;
        }


        //new code
        Inventory.InvItem.subItem actionNode = Inventory.Instance.ReturnSubItem(invName, activeObjname);

        // For an INV-prefixed key, such as using 'Rope' on 'INVHook' with no direct match, the
        // lookup is retried as item 'Hook' with object 'INVRope'. activeObjname keeps the stripped
        // name.
        if (activeObjname.StartsWith("INV") && actionNode == null) {
            string newActiveName = activeObjname.Replace("INV", string.Empty);
            activeObjname = newActiveName;
            actionNode = Inventory.Instance.ReturnSubItem(newActiveName, "INV" + invName);
        }

        if (actionNode == null) {
            // Last resort within subitems: the held item's 'default' reaction.
            actionNode = Inventory.Instance.ReturnSubItem(invName, "default");
        }

        if (actionNode != null) {
            if (actionNode.invCombine.Length > 0) {
                // Both names lose every 'INV', so 'INVRope' and 'INVHook' become 'Rope' and 'Hook'
                // for invcombine.
                string adjustInvName = invName.Replace("INV", string.Empty);
                string adjustActiveObjName = activeObjname.Replace("INV", string.Empty);
                AO.inventory.invcombine(adjustInvName, adjustActiveObjName, actionNode.invCombine);
            }
            if (actionNode.addInv.Length > 0) {
                AO.inventory.addinvSTART(actionNode.addInv);
            }
            // Speech plays only when fn is empty or 'none' in any case. Outside iMode, a spkType
            // of bighead uses SpeakDirect and any other spkType plays nothing. In iMode the
            // narration box is used. Otherwise the named speaker, or defaultcharacterspeaking,
            // speaks.
            if (actionNode.fn.Length == 0 || actionNode.fn.ToLower() == "none") {
                if (actionNode.spkType.Length > 0 && !Inventory.Instance.iMode) {
                    if (actionNode.spkType.ToLower() == "bighead") {
                        yield return StartCoroutine(AO.dialoguebox.SpeakDirect(actionNode.speakChar, actionNode._speech));
                    }
                } else if (Inventory.Instance.iMode) {
                    yield return StartCoroutine(AO.Instance.NarrationBoxToggle(actionNode._speech, string.Empty));
                } else if (actionNode.speakChar.Length > 0) {
                    yield return StartCoroutine(SpeakSp(actionNode.speakChar, actionNode._speech));
                } else {
                    yield return StartCoroutine(AO.Instance.Speak(defaultcharacterspeaking, actionNode._speech, activeObject));
                }
                // The wait icon is cleared only on this speech path. When fn names a sequence,
                // this method leaves the icon shown.
                AO.MouseWaitIcon(false);
            }
            if (actionNode.fn.Length > 0 && actionNode.fn.ToLower() != "none") {
                // Started without waiting and without an active object, unlike CallSequence.
                StartCoroutine(CallSequenceInv(actionNode.fn));
            }
            
            // A subitem match ends here, so the XML path below runs only when Inventory has no
            // matching subitem.
            yield break;
        }

        

        //old
        print("oldway");
        // XML fallback: the obj element with the key's id under the item element with invName's
        // id.
        XmlNode node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode("//Inventory/item[@id='" + invName + "']/obj[@id='" + activeObjname + "']");

        //First a quick check to see if the obj has the INV prefix (Its a special item) and there is not a node
        if (activeObjname.StartsWith("INV") && node == null) {
            string newActiveName = activeObjname.Replace("INV", string.Empty);
            activeObjname = newActiveName;
            node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode("//Inventory/item[@id='" + newActiveName + "']/obj[@id='INV" + invName + "']");
        }

        if (node == null) {
            node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode("//Inventory/item[@id='" + invName + "']/obj[@id='default']");
        }

        if (node == null) {
            // Generic reaction from the shared inventory XML, used when no item-specific node
            // exists.
            node = Inventory.Instance.getGenericInventoryXml.SelectSingleNode("//inventory/DefaultReaction");
        }

        // When nothing matched anywhere, the only effects are a log line and clearing the wait
        // icon.
        if (node == null) {
            Debug.Log("Warning Need item description!!!");
            AO.MouseWaitIcon(false);
            yield break;
        }

        if (node.Attributes["invCombine"] != null && node.Attributes["invCombine"].Value != string.Empty) {
            string adjustInvName = invName.Replace("INV", string.Empty);
            string adjustActiveObjName = activeObjname.Replace("INV", string.Empty);
            AO.inventory.invcombine(adjustInvName, adjustActiveObjName, node.Attributes["invCombine"].Value);
        }

        if (node.Attributes["addInv"] != null && node.Attributes["addInv"].Value != string.Empty) {
            AO.inventory.addinvSTART(node.Attributes["addInv"].Value);
        }

        // Here fn must be absent or exactly 'none' for speech to play, and any spkType attribute
        // outside iMode takes the bighead branch check.
        if (node.Attributes["fn"] == null || node.Attributes["fn"].Value == "none") {
            if (node.Attributes["spkType"] != null && !Inventory.Instance.iMode) {
                if (node.Attributes["spkType"].Value.ToLower() == "bighead") {
                    yield return StartCoroutine(AO.dialoguebox.SpeakDirect(node.Attributes["spkChar"].Value, node.InnerText));

                }

            } else if (Inventory.Instance.iMode) {
                yield return StartCoroutine(AO.Instance.NarrationBoxToggle(node.InnerText, string.Empty));
            } else if (node.Attributes["spkChar"] != null) {
                yield return StartCoroutine(SpeakSp(node.Attributes["spkChar"].Value, node.InnerText));
            } else {

                yield return StartCoroutine(AO.Instance.Speak(defaultcharacterspeaking,  node.InnerText, activeObject));
            }



            AO.MouseWaitIcon(false);

        }

        if (node.Attributes["fn"] != null && node.Attributes["fn"].Value != "none") {
            StartCoroutine(CallSequenceInv(node.Attributes["fn"].Value));
        }
    }

    /// <summary>
    /// Speaks the 'movechar' reply for obj from genericReplies as the default character, with the
    /// wait icon shown while it plays.
    /// </summary>
    public IEnumerator movecharacter(string obj) {
        AO.MouseWaitIcon(true);
        XmlNode node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode("//genericReplies/obj[@id='" + obj + "']/type[@id='movechar']/speak");
        yield return StartCoroutine(SpeakSp(defaultcharacterspeaking, node.InnerText));
        AO.MouseWaitIcon(false);
    }

    /// <summary>
    /// An active object without an Interactor, such as a zoomed-view object, is looked up by its
    /// own name. Reply attributes are applied in order: invAdd, increaseState, loseInv,
    /// combineInv, preDefFunc, then fn.
    /// </summary>
    IEnumerator SpeakRandomReply(string type, string obj) {
        //do a quick check to see if it's an object with override name

        if (activeObject.GetComponent<Interactor>() != null && activeObject.GetComponent<Interactor>().overrideObjectName != string.Empty) {
            obj = activeObject.GetComponent<Interactor>().overrideObjectName;
        }

        // Example: obj 'Lamp', objState 2 and type 'look' select the speak nodes under obj id
        // 'Lamp' with state '2'. If there are none, the 'default' object's look replies are used
        // regardless of state.
        XmlNodeList nodeList = SequenceController.Instance.sequenceDoc.DocumentElement.SelectNodes("//genericReplies/obj[@id='" + obj + "' and @state='" + objState.ToString() + "']/type[@id='" + type + "']/speak");

        if (nodeList.Count == 0 || nodeList == null) {
            nodeList = SequenceController.Instance.sequenceDoc.DocumentElement.SelectNodes("//genericReplies/obj[@id='default']/type[@id='" + type + "']/speak");
        }

        // With two or more replies the previous pick is excluded. For instance, with 3 replies and
        // a last pick of 1, draws of 1 repeat until 0 or 2 comes up. A single reply is reused
        // every time.
        int num = UnityEngine.Random.Range(0, nodeList.Count);
        while (num == oldRandomNum && nodeList.Count > 1) {
            num = UnityEngine.Random.Range(0, nodeList.Count);
        }

        oldRandomNum = num;

        // Each inventory-changing attribute first waits on movetopointfunction, so a reply
        // carrying several of them calls it once per attribute.
        if (nodeList[num].Attributes["invAdd"] != null && nodeList[num].Attributes["invAdd"].Value != string.Empty) {
            yield return StartCoroutine(movetopointfunction());
            AO.inventory.addinv(nodeList[num].Attributes["invAdd"].Value);
        }
        if (nodeList[num].Attributes["increaseState"] != null && nodeList[num].Attributes["increaseState"].Value.ToLower() == "true") {
            // Raises the Interactor's objectState, not objState, so the change applies from the
            // next click, which passes objectState through SetState.
            activeObject.GetComponent<Interactor>().objectState += 1;
        }
        if (nodeList[num].Attributes["loseInv"] != null) {
            yield return StartCoroutine(movetopointfunction());
            Inventory.Instance.loseinv(nodeList[num].Attributes["loseInv"].Value);
        }
        if (nodeList[num].Attributes["combineInv"] != null) {
            yield return StartCoroutine(movetopointfunction());
            // The traded items come from the item1 and item2 attributes, not from combineInv's
            // value.
            Inventory.Instance.tradeinv(nodeList[num].Attributes["item1"].Value, nodeList[num].Attributes["item2"].Value);
        }
        if (nodeList[num].Attributes["preDefFunc"] != null) {
            switch (nodeList[num].Attributes["preDefFunc"].Value) {
                // StartBigHead opens the overlay and ends the reply here, skipping fn handling and
                // speech.
                case "StartBigHead":
                    AO.dialoguebox.startoverlay(nodeList[num].Attributes["spkChar"].Value, nodeList[num].Attributes["dialogueID"].Value);
                    yield break;
                case "SpeakBigHead":
                    yield return StartCoroutine(AO.dialoguebox.SpeakDirect(nodeList[num].Attributes["spkChar"].Value, nodeList[num].InnerText));
                    break;
                case "ZoomedObject":
                    AO.StartZoomedObject(nodeList[num].Attributes["objName"].Value, false);
                    break;
                case "ZoomedObjectWithInteractions":
                    AO.StartZoomedObject(nodeList[num].Attributes["objName"].Value, true);
                    break;
            }
        }

        // Every reply node needs an fn attribute. An exact 'none' plays the text, and any other
        // value names a sequence that is started without waiting.
        if (nodeList[num].Attributes["fn"].Value == "none") {

            if (nodeList[num].Attributes["moveTo"] != null && nodeList[num].Attributes["moveTo"].Value.ToLower() == "yes") {
                yield return StartCoroutine(movetopointfunction());
            }

            AO.MouseWaitIcon(true);

            // Same speaker choice as InventoryItems, minus the iMode narration branch.
            if (nodeList[num].Attributes["spkType"] != null) {
                if (nodeList[num].Attributes["spkType"].Value.ToLower() == "bighead") {
                    yield return StartCoroutine(AO.dialoguebox.SpeakDirect(nodeList[num].Attributes["spkChar"].Value, nodeList[num].InnerText));
                }
            } else if (nodeList[num].Attributes["spkChar"] != null) {
                yield return StartCoroutine(SpeakSp(nodeList[num].Attributes["spkChar"].Value, nodeList[num].InnerText));
            } else {
                yield return StartCoroutine(SpeakSp(defaultcharacterspeaking, nodeList[num].InnerText));
            }
         
            AO.MouseWaitIcon(false);
            
            yield break;
        } else {
            // On this path the method leaves the wait icon as it is.
            StartCoroutine(CallSequence(nodeList[num].Attributes["fn"].Value));
        }
       
    }

    /// <summary>
    /// Uses the same lookup and non-repeating draw as SpeakRandomReply and shares oldRandomNum. obj
    /// is used as given, with no override-name swap, and attributes other than fn are ignored. It
    /// returns the text, or starts the sequence and returns an empty string.
    /// </summary>
    public string randomReplyBuilder(string type, string obj) {
        XmlNodeList nodeList = SequenceController.Instance.sequenceDoc.DocumentElement.SelectNodes("//genericReplies/obj[@id='" + obj + "' and @state='" + objState.ToString() + "']/type[@id='" + type + "']/speak");

        if (nodeList.Count == 0 || nodeList == null) {
            nodeList = SequenceController.Instance.sequenceDoc.DocumentElement.SelectNodes("//genericReplies/obj[@id='default']/type[@id='" + type + "']/speak");
        }

        int num = UnityEngine.Random.Range(0, nodeList.Count);

        while (num == oldRandomNum && nodeList.Count > 1) {
            num = UnityEngine.Random.Range(0, nodeList.Count);
        }

        oldRandomNum = num;

        if (nodeList[num].Attributes["fn"].Value == "none") {
            return nodeList[num].InnerText;
        } else {
            StartCoroutine(CallSequence(nodeList[num].Attributes["fn"].Value));
            return string.Empty;
        }
    }

    /// <summary>
    /// Captures objState and activeObject when it starts, and completes one frame later.
    /// </summary>
    IEnumerator CallSequence(string seq) {
        SequenceController.Instance.StartSequence(seq, objState, activeObject);
        yield return null;
    }

    /// <summary>
    /// Same as CallSequence but passes no object to StartSequence.
    /// </summary>
    IEnumerator CallSequenceInv(string seq) {
        SequenceController.Instance.StartSequence(seq, objState);
        yield return null;
    }
}
