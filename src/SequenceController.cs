/*
 * Runs scripted scene sequences whose steps are defined in a per-level XML document and, for some
 * sequences, in DefaultEventSequence components. A caller starts a sequence by id. The coroutine
 * sets the running flag, shows the wait cursor and closes any popup, then looks up the id's node
 * in the XML. If that node has an "action" child, the matching component runs it through
 * SequencePreload, PerformSequence and AfterExit. Otherwise each child is interpreted here: speak
 * elements go to SpeakNode, and preDefinedAction elements go to PreDefNode, which dispatches to
 * coroutines looked up by name. Steps can queue a follow-up sequence or a scene state in shared
 * fields, and these are applied once the current sequence ends; Start must have run first, because
 * it loads the document and builds the component dictionary.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Exposes itself through a static Instance and expects a child object named Sequences holding its
/// DefaultEventSequence components, plus objects tagged Player and named DialogueBox in the scene.
/// </summary>
public class SequenceController : MonoBehaviour
{
    /// <summary>
    /// Set only in StartSeqPreLoad and cleared at the end of SequenceCoRoutine, in StopSequence, or
    /// when CheckForNoActions cannot find an id; every StartSequence overload ignores its call
    /// while it is true.
    /// </summary>
    private bool _sequenceRunning = false;		
	/// <summary>
	/// Keyed by each component's sequenceName and filled once in SetupSequences; an action sequence
	/// whose id is not a key here throws KeyNotFoundException when it runs.
	/// </summary>
	private Dictionary<string, DefaultEventSequence> sequenceDictionary;	
	/// <summary>
	/// Holds the XML that sequence ids are looked up in; Start loads it and SwitchFile replaces its
	/// contents in place.
	/// </summary>
	private XmlDocument doc = new XmlDocument();
	private TextAsset xmlfile;
	/// <summary>
	/// Id of a sequence to start once the current one ends; steps overwrite it, so only the last
	/// value set during a sequence is run, and SequenceCoRoutine clears it before starting that
	/// sequence.
	/// </summary>
	private string runnewseq = string.Empty;
	/// <summary>
	/// Scene state name handed to SceneStatesController at the end of SequenceCoRoutine, then
	/// cleared.
	/// </summary>
	private string setstateafter = string.Empty;

	private DialogueDisplay bigHeadDiagDisplay;
    /// <summary>
    /// When true, an action sequence leaves the inventory open instead of calling ForceOff; it is
    /// reset to false after every sequence and by StopSequence, so it must be set again before each
    /// sequence that needs it.
    /// </summary>
    public bool stayInInventory = false;	
	/// <summary>
	/// Read-only view of _sequenceRunning for other scripts.
	/// </summary>
	public bool sequenceRunning
	{
	    get
        {
	        return _sequenceRunning;
	    }
	}
    /// <summary>
    /// Updated in StartSeqPreLoad; StartInnerSequence swaps it to the nested id while that nested
    /// sequence runs and restores it afterwards.
    /// </summary>
    public string currentSequence { get; private set; }
    public string previousSequence { get; private set; }

	/// <summary>
	/// Set by CheckForNoActions and read right after it, to choose between the component path and
	/// the inline XML path; because nested runs overwrite it, StartInnerSequence saves and restores
	/// it.
	/// </summary>
	private bool containsAction = false;
	/// <summary>
	/// Returns the live dictionary, so changes made by callers affect lookups here.
	/// </summary>
	public Dictionary<string, DefaultEventSequence> GetSeqDictionary
	{
		get { return sequenceDictionary; }
	}

	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so Instance is null whenever the component is
	/// disabled.
	/// </summary>
	private static SequenceController instance = null;
	public static SequenceController Instance
	{
		get
		{
		    return SequenceController.instance;
		}
	}
	
	private void OnDisable ()
	{
		instance = null;
	}
		
	private void OnEnable ()
	{
		instance = this;
		// StartSecondarySequence and StopSecondarySequence reach that runner through its own
		// Instance, so it is added here if the object does not already carry one.
		if (!gameObject.GetComponent<SecondarSequenceRunner>())
		{
		    gameObject.AddComponent<SecondarSequenceRunner>();
		}
    }

	/// <summary>
	/// Always the same XmlDocument object; SwitchFile changes what it contains, not the reference.
	/// </summary>
	public XmlDocument sequenceDoc
	{
		get { return doc; }
	}
	
	/// <summary>
	/// Loads the level's control XML, caches the dialogue display, builds the sequence dictionary
	/// and resets the sequence names, in that order. For level "L1" with a player object named "P",
	/// the path is PathToXmlDir + "L1/ActionsAndEventsL1_PControl.xml". In space scenes character
	/// stays empty, which gives "L1/ActionsAndEventsL1_Control.xml".
	/// </summary>
	private void Start()
	{
         string fileContents = string.Empty;
         string character = string.Empty;
         if (!GameManager.Instance.spaceScene)
         {
           character = GameObject.FindGameObjectWithTag("Player").name;          
           fileContents = DialogueXmlReader.ReturnStringFromFile(DialogueXmlReader.PathToXmlDir + Application.loadedLevelName + "/ActionsAndEvents"+ Application.loadedLevelName +"_" + character + "Control.xml");          
         }
         else
         {
           fileContents = DialogueXmlReader.ReturnStringFromFile(DialogueXmlReader.PathToXmlDir + Application.loadedLevelName + "/ActionsAndEvents" + Application.loadedLevelName + "_" + character + "Control.xml");          
         }
        doc.Load(new StringReader(fileContents));
		bigHeadDiagDisplay = GameObject.Find("DialogueBox").GetComponent<DialogueDisplay>();
		SetupSequences();		
		// The names are reset before Inventory.SetCurrentInvSeq runs.
		previousSequence = string.Empty;
		currentSequence = string.Empty;
		Inventory.Instance.SetCurrentInvSeq();
	}	
	
	/// <summary>
	/// Entry point for clicks on an object: it closes any open popup and then hands off to the
	/// overload that first walks the player to the object.
	/// </summary>
	public void StartSequence(string seq, int stateInput, GameObject activeObj)
	{		
		if (!sequenceRunning)
		{			
            if (InteractorController.Instance.currentPopup != null) //close popup menu if one is open
            {
                InteractorController.Instance.currentPopup.GetComponent<TogglePopUpInteractionMenu>().TurnOff();
            }	
		    StartCoroutine(SequenceCoRoutine(seq, stateInput, activeObj));
		}
        else
        {
            
        }
	}

    public void StartSequence(string seq, int stateInput)
    {
        if (!sequenceRunning)
        {
            StartCoroutine(SequenceCoRoutine(seq, stateInput));
        }
        else
        {
            
        }
    }
	
    /// <summary>
    /// Runs with state 0; the end of SequenceCoRoutine uses this overload to launch a queued
    /// runnewseq.
    /// </summary>
    public void StartSequence(string seq)
    {
        if (!sequenceRunning)
        {
            StartCoroutine(SequenceCoRoutine(seq, 0));
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Common setup for a top-level sequence. It restores time when the game is paused at timeScale
    /// 0, shifts currentSequence into previousSequence, sets the running flag, shows the wait
    /// cursor and closes any popup menu.
    /// </summary>
    void StartSeqPreLoad(string seq)
    {
        if (Time.timeScale == 0)
        {
            FastForward.Instance.ResetTime();
        }

        previousSequence = currentSequence;

        currentSequence = seq;

        _sequenceRunning = true;

        AO.MouseWaitIcon(true);

        if (InteractorController.Instance.currentPopup != null) //close popup menu if one is open
        {
            InteractorController.Instance.currentPopup.GetComponent<TogglePopUpInteractionMenu>().TurnOff();
        }		
    }

	/// <summary>
	/// Main body of a top-level sequence; it is started by the StartSequence overloads and by the
	/// walk-first overload.
	/// </summary>
	private IEnumerator SequenceCoRoutine(string seq, int stateInput)
	{   
        StartSeqPreLoad(seq);		

        // For a sequence with no "action" child, this call already runs every step inline before
        // returning. If the id is missing, it calls StopAllCoroutines, which also ends this
        // coroutine, so nothing below runs.
        yield return StartCoroutine(CheckForNoActions(seq));
		
		if (containsAction == true) //not just one inventory manipulation or event zoom for example
		{
			// Component path: preload first, then close the inventory unless stayInInventory is
			// set, and close the popup again before the component's steps run.
			sequenceDictionary[seq].SequencePreload();
			if (stayInInventory == false)
			{
				Inventory.Instance.ForceOff();
			}
		    if (InteractorController.Instance.currentPopup != null) //close popup menu if one is open
		    {
		        InteractorController.Instance.currentPopup.GetComponent<TogglePopUpInteractionMenu>().TurnOff();
		    }		
			// Waits for the component's whole sequence; the flag is cleared right after, and
			// cleared again further down for both paths.
			yield return StartCoroutine(sequenceDictionary[seq].PerformSequence());
            _sequenceRunning = false;

            // The wait icon is turned off only if the cursor still shows it. When the dialogue box
            // is enabled, the cursor is put into pointer mode.
            if (AO.cursor.GetMouseCursor() == "mouseWait")
		    {
		        AO.MouseWaitIcon(false);
		    }
            if (AO.dialoguebox.enabled)
            {
                AO.cursor.CursorPointerMode(true);
            }

		}
        else if (AO.cursor.GetMouseCursor() == "mouseWait")
        {
            // Inline path: the same cursor cleanup applies, but only when the wait icon is still
            // showing.
            AO.MouseWaitIcon(false);
            if (AO.dialoguebox.enabled)
            {
                AO.cursor.CursorPointerMode(true);
            }
        }

        // The fast-forward button is hidden after every sequence, whichever path ran.
        if (!FastForward.Instance.hidden)
        {
            FastForward.Instance.Hide();
        }

        // Cleared before the queued sequence is started below; otherwise StartSequence would see a
        // running sequence and drop it.
        _sequenceRunning = false; 
		stayInInventory = false;

		// AfterExit runs only for component sequences and is called before any queued sequence or
		// state is applied.
		if (containsAction == true)
		{
			sequenceDictionary[seq].AfterExit();	
		}

	    if (runnewseq != string.Empty)
	    {
	        // The id is copied and the field cleared before StartSequence runs. The new coroutine
	        // executes synchronously up to its first yield and may queue its own follow-up, which
	        // clearing afterwards would wipe out.
	        string seqToRun = runnewseq;
            runnewseq = string.Empty;
			StartSequence(seqToRun);	        
	    }
	    // Runs after the queued sequence has been started, so that sequence's first synchronous
	    // steps see the old scene state.
	    if (setstateafter != string.Empty)
	    {
	        string stateToSet = setstateafter;
	        setstateafter = string.Empty;
	        SceneStatesController.Instance.SetState(stateToSet);
	    }
	}    

    /// <summary>
    /// Shows the wait cursor, and if the object has an Interactor, walks the player to its move
    /// point using that Interactor's settings. It then starts the main coroutine without waiting
    /// for it. _sequenceRunning stays false during the walk, because only StartSeqPreLoad sets it.
    /// </summary>
    private IEnumerator SequenceCoRoutine(string seq, int stateInput, GameObject activeObj)
    {
        if (Time.timeScale == 0)
        {
            FastForward.Instance.ResetTime();
        }


        AO.MouseWaitIcon(true);        

        if (activeObj.GetComponent<Interactor>())
        {
			Interactor moveObj = activeObj.GetComponent<Interactor>();
            yield return StartCoroutine(AO.Instance.movetopointfunction(moveObj.moveToPoint, moveObj.overrideMoveToPoint, moveObj.moveToPointExact, activeObj, moveObj.playAnimation));
        }

        StartCoroutine(SequenceCoRoutine(seq, stateInput));        
    }

	/// <summary>
	/// Runs another sequence inside the current one: no preload, no AfterExit, no cursor or flag
	/// changes, and no queued follow-ups are consumed. currentSequence and containsAction are
	/// restored afterwards so the outer sequence continues with its own values. A missing id still
	/// triggers CheckForNoActions' StopAllCoroutines, which ends the outer sequence as well.
	/// </summary>
	public IEnumerator StartInnerSequence(string seq)
	{
		string previousSeq = currentSequence;
        currentSequence = seq;
        bool previousConActions = containsAction;
        yield return StartCoroutine(CheckForNoActions(seq));
        if (containsAction == true)
		{			
	       yield return StartCoroutine(sequenceDictionary[seq].PerformSequence());            
		}        
       containsAction = previousConActions;
       currentSequence = previousSeq;
	}					
			
	/// <summary>
	/// Stops every coroutine started on this component, including nested steps, but not ones
	/// started on other behaviours such as AO.Instance. AfterExit is not called, and runnewseq and
	/// setstateafter are left as they are.
	/// </summary>
	public void StopSequence()
	{
	    StopAllCoroutines();
		_sequenceRunning = false;
		stayInInventory = false;
	    AO.MouseWaitIcon(false);
	}

	private IEnumerator CheckForNoActions(string seq)
	{
	    // The id is placed inside single quotes in the XPath, so ids must not contain an
	    // apostrophe; the expression matches the first fncName element anywhere under a functions
	    // element.
	    string nodePath = "//functions/fncName[@id='" + seq + "']";
	    XmlNode _node = sequenceDoc.DocumentElement.SelectSingleNode(nodePath);
	    // A missing id resets the flags and cursor, then stops all coroutines on this component,
	    // including the one that called this method.
	    if (_node == null)
	    {
	        Debug.Log("Error, Sequence " + seq + "does not exists");
            AO.MouseWaitIcon(false);
            _sequenceRunning = false;
            stayInInventory = false;
	        StopAllCoroutines();        
            yield break;
	    }
			
		XmlNodeList nodeList = _node.ChildNodes;
		_node = null;
		// Reset before scanning, so the value always reflects this sequence's node.
		containsAction = false;
		
		foreach (XmlNode node in nodeList)
		{
			// The element name is compared case-insensitively, and the scan stops at the first
			// match.
			if(node.LocalName.ToLower() == "action")
			{
				containsAction = true;
				break;
				
			}
		}
		
		if (containsAction == false) //not just one inventory manipulation or event zoom for example
		{						
			// Inline path: children are executed one after another in document order, each awaited
			// before the next.
			foreach (XmlNode node in nodeList)
			{
                // Any child with a type attribute other than "combineInv" closes the inventory;
                // children without a type attribute leave it as it is.
                if (node.Attributes["type"] != null && node.Attributes["type"].Value != "combineInv" )
				{
					Inventory.Instance.ForceOff();
				}
	            if (InteractorController.Instance.currentPopup != null) //close popup menu if one is open
	            {
	                InteractorController.Instance.currentPopup.GetComponent<TogglePopUpInteractionMenu>().TurnOff();
	            }
				// Only "preDefinedAction" (exact case) and "speak" (any case) are executed; any
				// other element name is skipped.
				if (node.LocalName == "preDefinedAction")
				{
					yield return StartCoroutine(PreDefNode(node));					
				}
				else if(node.LocalName.ToLower() == "speak")
				{
				    // spkChar is required on speak elements; without it, reading Value throws
				    // NullReferenceException.
				    string character = node.Attributes["spkChar"].Value;
					if (GameManager.Instance.spaceScene)
					{
						yield return StartCoroutine(SpeakNode(node, character));
					}
					else
					{
						yield return StartCoroutine(SpeakNode(node, character));
					}
				}							
			}					
		}//end (containsAction == false)		
	}
    
	/// <summary>
	/// Plays one speech step. It optionally skips the step while a save is loaded, plays its "aud"
	/// clip, shows the line, and then applies the follow-up attributes. The text comes from the
	/// element's inner text.
	/// </summary>
	public IEnumerator SpeakNode(XmlNode node, string character)
	{
	    // The step is skipped entirely, with no audio, speech or effects, when notduringload is
	    // "true" and SaveSystemV1 reports a loaded save.
	    if (node.Attributes["notduringload"] != null && node.Attributes["notduringload"].Value == "true")
	    {
	        if (SaveSystemV1.Instance.saveLoaded)
	        {
	            yield break;
	        }
	    }


		foreach (XmlAttribute attr in node.Attributes)
		{
			switch (attr.LocalName)
			{
				case "aud":
					// "none" in any case means no clip.
					if (attr.Value.ToLower() == "none")
					{						
					}
					else
					{
						string audioFile = node.Attributes["aud"].Value; // XML attribute "aud"
						AO.PlayAudioClip(audioFile);
					}						
					break;
												
				default:
					break;
			}//end switch
		}
		
		// With spkType, "bighead" uses the dialogue display with spkChar, "narration" speaks as
		// "Narration", and any other value speaks as the given character. Without spkType, space
		// scenes use the big-head display and other scenes use AO.Speak.
		if (node.Attributes["spkType"] != null)
        {
            switch (node.Attributes["spkType"].Value.ToLower())
            {
                case "bighead":
                    yield return StartCoroutine(bigHeadDiagDisplay.SpeakDirect(node.Attributes["spkChar"].Value, node.InnerText));
                    break;
                case "narration":
                    yield return StartCoroutine(AO.Instance.Speak("Narration", node.InnerText, InteractionDialogue.activeObject));    
                    break;
                default:
                    yield return StartCoroutine(AO.Instance.Speak(character, node.InnerText, InteractionDialogue.activeObject));    
                    break;
            }			
        }
        else if (GameManager.Instance.spaceScene)
        {
            yield return StartCoroutine(bigHeadDiagDisplay.SpeakDirect(node.Attributes["spkChar"].Value, node.InnerText));
        }
        else
        {
            yield return StartCoroutine(AO.Instance.Speak(character, node.InnerText, InteractionDialogue.activeObject));    
        }
		
		// Effects applied after the line is spoken, in the order the attributes appear on the
		// element. A value of "none" disables most of them.
		foreach (XmlAttribute attr in node.Attributes)
		{
		    switch (attr.LocalName)
		    {
		        case "increaseState":
		            if (attr.Value.ToLower() == "none")
		            {
		                break;
		            }
		            // Only the exact value "true" (any case) increments the clicked object's
		            // state; other values do nothing.
		            if (attr.Value.ToLower() == "true")
		            {
		                InteractionDialogue.activeObject.GetComponent<Interactor>().objectState++;
		            }
		            break;
		        case "setOtherObjectState":
		            // newState must also be present on the element; its parsed integer becomes the
		            // named object's state.
		            AO.SetObjectState(attr.Value, AO.parseStringToInt(node.Attributes["newState"].Value));
		            break;
		        case "addInv":
		            if (attr.Value.ToLower() == "none")
		            {
		                break;
		            }
		            Inventory.Instance.addinv(attr.Value);
		            break;
		        case "loseInv":
		            if (attr.Value.ToLower() == "none")
		            {
		                break;
		            }
		            Inventory.Instance.loseinv(attr.Value);
		            break;
		        case "combineInv":
		            if (attr.Value.ToLower() == "none")
		            {
		                break;
		            }
		            // On speak elements combineInv calls tradeinv with item1 and item2; in
		            // PreDefNode, the combineInv type calls invcombine with a newItem.
		            Inventory.Instance.tradeinv(node.Attributes["item1"].Value, node.Attributes["item2"].Value);
		            break;
		        case "wait":
		            if (attr.Value.ToLower() == "none")
		            {
		                break;
		            }
		            yield return AO.Instance.WaitExact(AO.parseStringToFloat(attr.Value));
		            break;
		        case "BigHeadDiag":
		            if (attr.Value.ToLower() == "none")
		            {
		                break;
		            }
		            AO.dialoguebox.startoverlay(node.Attributes["spkChar"].Value, node.Attributes["BigHeadDiag"].Value);
		            break;
		        case "Face":
		            if (attr.Value.ToLower() == "none")
		            {
		                break;
		            }
		            // Face is called one frame after the preceding work and followed by another
		            // frame before the next attribute.
		            yield return null;
		            AO.Instance.Face(node.Attributes["obj1"].Value, node.Attributes["obj2"].Value);
		            yield return null;
		            break;
		        default:
		            break;
		    }//end switch
		}//end foreach

	}
    
	/// <summary>
	/// Executes one preDefinedAction element by walking its attributes. The key is the value when
	/// the attribute is named "type", otherwise the attribute's own name, so an attribute whose
	/// name matches a case label is dispatched too. For type="Face" obj1="player" obj2="Door",
	/// "type" runs Face, while obj1 and obj2 hit the default case and do nothing.
	/// </summary>
	public IEnumerator PreDefNode(XmlNode node)
	{
		string attrbType = string.Empty;
		
		foreach (XmlAttribute attr in node.Attributes)
		{
			if (attr.LocalName == "type")
			{
				attrbType = attr.Value;
			}
			else
			{
				attrbType = attr.LocalName;
			}

			switch (attrbType)
			{
                case "aud":
                    // Coroutines started by string name are found by method name at runtime, so
                    // these private method names must match the labels exactly and take one
                    // XmlNode argument.
                    yield return StartCoroutine("aud", node);
                    break;
                case "StopAudioLoop":
                    yield return StartCoroutine("StopAudioLoop", node);
                    break;

			    // Both obsolete cases log an error but still change the clicked object's state by
			    // one.
			    case "increaseState":
                    Debug.LogError("DON'T USE ANYMORE!");
					InteractionDialogue.activeObject.GetComponent<Interactor>().objectState++;
					break;
                case "decreaseState":
                    Debug.LogError("DON'T USE ANYMORE!");
			        InteractionDialogue.activeObject.GetComponent<Interactor>().objectState--;
			        break;
                case "setOtherObjectState":
			        AO.SetObjectState(node.Attributes["setOtherObjectState"].Value, AO.parseStringToInt(node.Attributes["newState"].Value));
			        break;
			    case "addInv":
			        Inventory.Instance.addinv(node.Attributes["addInv"].Value);
			        break;
			    case "loseInv":
			        Inventory.Instance.loseinv(node.Attributes["loseInv"].Value);
			        break;
			    case "combineInv":
			        Inventory.Instance.invcombine(node.Attributes["item1"].Value, node.Attributes["item2"].Value, node.Attributes["newItem"].Value);
			        break;
			    case "tradeInv":
                    Inventory.Instance.tradeinv(node.Attributes["item1"].Value, node.Attributes["item2"].Value);
			        break;
			    // Both wait variants read seconds from the "wait" attribute; WaitForSeconds
			    // follows Time.timeScale.
			    case "wait":
			        yield return new WaitForSeconds(AO.parseStringToFloat(node.Attributes["wait"].Value));
			        break;
			    case "waitNoWaitIcon":
			        yield return new WaitForSeconds(AO.parseStringToFloat(node.Attributes["wait"].Value));
			        break;
			    case "BigHeadDiag":
			        AO.dialoguebox.startoverlay(node.Attributes["spkChar"].Value, node.Attributes["BigHeadDiag"].Value);
			        break;
			    case "Face":
			        yield return StartCoroutine("Face", node);
			        break;
			    case "MoveToObject":
			        // "activeobject" in any case is replaced by the last clicked interactor's
			        // name; the named object must have an Interactor, whose moveToPoint is walked
			        // to.
			        string objN = attr.Value;
			        if (objN.ToLower() == "activeobject")
			        {
			            objN = InteractionDialogue.Instance.lastClickedInteractor.name;
			        }
			        yield return StartCoroutine(AO.Instance.AIWalkToPoint(GameObject.Find(objN).GetComponent<Interactor>().moveToPoint));
			        break;
			    case "TurnOnSprite":
			        yield return StartCoroutine("TurnOnSprite", node);
			        break;
			    case "TurnOffSprite":
			        yield return StartCoroutine("TurnOffSprite", node);
			        break;
			    case "TurnOnRenderer":
			        GameObject.Find(node.Attributes["objectName"].Value).renderer.enabled = true;
			        break;
			    case "TurnOffRenderer":
			        GameObject.Find(node.Attributes["objectName"].Value).renderer.enabled = false;
			        break;
			    case "TurnOnCollider":
			        AO.TurnOnTriggerCollider(node.Attributes["gameobject"].Value);
			        break;
			    case "TurnOffCollider":
			        AO.TurnOffTriggerCollider(node.Attributes["gameobject"].Value);
			        break;
			    case "PlaySpriteAnimation":
			        GameObject.Find(node.Attributes["gameobject"].Value).GetComponent<SpriteAnimationTranslator>().PlayAnim(
			            node.Attributes["animName"].Value);
			        break;
			    case "StopSpriteAnimation":
			        GameObject.Find(node.Attributes["gameobject"].Value).GetComponent<SpriteAnimationTranslator>().StopAnimation();
			        break;
			    case "StopAICharacterMoving":
			        AO.Instance.StopAIMoving(node.Attributes["character"].Value);
			        break;
			    case "WalkToPointFaceInteraction":
			        yield return StartCoroutine("WalkToPointFaceInteraction", node);
			        break;
			    case "PlayerWalkToPoint":
			        // The shared mouse target is moved to (x, 2, z) and the player aims at it; the
			        // walk is started without waiting for it.
			        AO.player.GetComponent<AngleToTarget>().target = AO.mouseTarget.transform;
			        moveObjectTo(node, AO.mouseTarget);
			        AO.Instance.AIWalkToPointNoYield(AO.mouseTarget.transform.position);
			        break;
			    case "NPCWalkToPoint":
			        // The target object is looked up by the character name plus "Target", so
			        // "Guard" uses "GuardTarget". The player instead uses the shared mouse target.
			        GameObject NPCCharTarg = GameObject.Find(node.Attributes["object"].Value + "Target");
			        if (node.Attributes["object"].Value == AO.player.name)
			        {
			            NPCCharTarg = AO.mouseTarget.gameObject;
			        }
			        GameObject.Find(node.Attributes["object"].Value).GetComponent<AngleToTarget>().target = NPCCharTarg.transform;
			        moveObjectTo(node, NPCCharTarg);
			        AO.Instance.NPCWalkToPointNoYield(NPCCharTarg.transform.position, node.Attributes["object"].Value);
			        break;
			    case "WarpNPCCharacterToPoint":
			        // Warps use a fixed height of 2, with x and z taken from the element.
			        Vector3 tempVector3 = new Vector3(AO.parseStringToFloat(node.Attributes["x"].Value),2,
			                                          AO.parseStringToFloat(node.Attributes["z"].Value));
			        AO.WarpMoveGlobalAICharacter(node.Attributes["character"].Value, tempVector3);
			        break;
			    case "WarpPlayerCharacterToPoint":
			        Vector3 tempVectorWCP = new Vector3(AO.parseStringToFloat(node.Attributes["x"].Value),2,
			                                            AO.parseStringToFloat(node.Attributes["z"].Value));
			        AO.WarpMoveGlobalPlayerCharacter(tempVectorWCP);
			        break;
			    case "WaitForPlayerCharacterToMove":
			        yield return StartCoroutine(AO.Instance.WaitForCharacterToMove(AO.player.name));
			        break;
			    case "WaitForNPCToMove":
			        yield return StartCoroutine(AO.Instance.WaitForCharacterToMove(node.Attributes["character"].Value));
			        break;
			    case "FadeOut":
			        AO.Instance.FadeOut(AO.parseStringToFloat(node.Attributes["FadeOut"].Value));
			        break;
			    case "FadeIn":
			        AO.Instance.FadeIn(AO.parseStringToFloat(node.Attributes["FadeIn"].Value));
			        break;
			    case "PlayCharacterAnimation":
			        AO.Instance.PlayCharacterAnim(GameObject.Find(node.Attributes["character"].Value),
			                                      node.Attributes["animation"].Value);
			        break;
			    case "StopCharacterAnimation":
			        AO.Instance.StopCharacterAnim(GameObject.Find(node.Attributes["character"].Value));
			        break;
			    case "PlayInteractionAnimation":
			        yield return StartCoroutine("PlayInteractionAnimation", node);
			        break;
			    case "ZoomedObject":
			        yield return
			            StartCoroutine(GameObject.Find(node.Attributes["objName"].Value)
			                                     .GetComponent<ZoomedInteractionToggle>()
			                                     .ToggleWithInteraction());
			        // After the zoom toggle finishes, the wait cursor is shown again for the rest
			        // of the sequence.
			        AO.MouseWaitIcon(true);
			        break;
			    case "ZoomedObjectWithInteractions":
			        yield return
			            StartCoroutine(GameObject.Find(node.Attributes["objName"].Value)
			                                     .GetComponent<ZoomedInteractionToggle>()
			                                     .ToggleWithInteraction());
			        // Same behaviour as ZoomedObject.
			        AO.MouseWaitIcon(true);
			        break;
			    case "EndZoomedObject":
			        AO.EndZoomedObject(node.Attributes["objName"].Value);
			        break;
			    case "ChangeCameraFollowTarget":
			        // Only the follow target changes; one frame passes before the next attribute.
			        Transform newFollowTarg = GameObject.Find(node.Attributes["objName"].Value).transform;
			        CameraFollowGeneric camFollow = Camera.main.GetComponent<CameraFollowGeneric>();
			        camFollow.target = newFollowTarg;
			        yield return null;
			        break;
			    case "DisableCameraFollow":
			        AO.Instance.DisableCameraFollow();
			        break;
			    case "MoveCameraToPoint":
			        // Follow is disabled first so it does not fight the move. The camera keeps its
			        // current height, waits one frame, and then moves to (x, y, z) over the given
			        // time.
			        AO.Instance.DisableCameraFollow();
			        float camX = AO.parseStringToFloat(node.Attributes["x"].Value);
			        Vector3 oldCamPos = Camera.main.transform.position;
			        Vector3 newPos = new Vector3(camX, oldCamPos.y, AO.parseStringToFloat(node.Attributes["z"].Value));
			        yield return null;
			        yield return
			            StartCoroutine(AO.Instance.MoveobjTowardsOverTime(newPos, Camera.main.gameObject,
			                                                              AO.parseStringToFloat(node.Attributes["time"].Value)));
			        break;
			    case "ReturnMainCameraToCameraFollow":
			        yield return
			            StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(AO.parseStringToFloat(node.Attributes["time"].Value)));
			        break;
			    case "MoveObjectTowardPoint":
			        GameObject newObjToMove = GameObject.Find(node.Attributes["object"].Value);
			        float newObjXVal = AO.parseStringToFloat(node.Attributes["x"].Value);
			        Vector3 oldObjPos = newObjToMove.transform.position;
			        Vector3 newObjPos = new Vector3(newObjXVal, oldObjPos.y, AO.parseStringToFloat(node.Attributes["z"].Value));
			        // The main camera, matched by the object name "Main Camera", uses
			        // MoveobjTowardsOverTime; other objects are lerped. In both cases the object
			        // keeps its current height.
			        if (newObjToMove.name == "Main Camera")
			        {
			            yield return
			                StartCoroutine(AO.Instance.MoveobjTowardsOverTime(newObjPos, newObjToMove,
			                                                                  AO.parseStringToFloat(node.Attributes["time"].Value)));
			        }
			        else
			        {
			            yield return
			                StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(newObjToMove.transform, newObjPos,
			                                                                  AO.parseStringToFloat(node.Attributes["time"].Value)));
			        }
			        break;
			    case "MoveObjectTowardPointNoYield":
			        string objName = node.Attributes["object"].Value;
			        GameObject newObjToMoveNoYield = GameObject.Find(objName);
			        float newObjXValNY = AO.parseStringToFloat(node.Attributes["x"].Value);
			        Vector3 oldObjPosNY = newObjToMoveNoYield.transform.position;
			        Vector3 newObjPosNY = new Vector3(newObjXValNY, oldObjPosNY.y, AO.parseStringToFloat(node.Attributes["z"].Value));
			        // Same as MoveObjectTowardPoint, but the move is only started and the sequence
			        // continues at once.
			        if (objName == "Main Camera")
			        {
			            StartCoroutine(AO.Instance.MoveobjTowardsOverTime(newObjPosNY, newObjToMoveNoYield,
			                                                              AO.parseStringToFloat(node.Attributes["time"].Value)));
			        }
			        else
			        {
			            StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(newObjToMoveNoYield.transform, newObjPosNY,
			                                                              AO.parseStringToFloat(node.Attributes["time"].Value)));
			        }
			        break;
			    case "MoveObjectTowardPointNoYieldLocal":
			        // Takes x, y and z as a local position and is not awaited.
			        StartCoroutine("MoveObjectTowardPointNoYieldLocal", node);
			        break;
			    case "StopBackgroundMusic":
			        AO.Instance.StopBackgroundMusic();
			        break;
			    case "StopBackgroundMusic2":
			        AO.Instance.StopBackgroundMusicTwo();
			        break;
			    case "FadeOutBackgroundMusic":
			        AO.Instance.FadeOutBackgroundMusic(AO.parseStringToFloat(node.Attributes["time"].Value));
			        break;
			    case "FadeOutBackgroundMusic2":
			        AO.Instance.FadeOutBackgroundMusicTwo(AO.parseStringToFloat(node.Attributes["time"].Value));
			        break;
			    case "FadeInBackgroundMusic":
			        BackgroundMusic.Instance.FadeInBackgroundMusic(AO.parseStringToFloat(node.Attributes["time"].Value));
			        break;
				// Both button cases are accepted and do nothing.
				case "TurnOffInteractionButtons":
					break;
				case "TurnOnInteractionButtons":
					break;
			    case "RunInnerSequence":
                    // Awaited, so the outer sequence resumes only after the nested one finishes.
                    yield return StartCoroutine(StartInnerSequence(node.Attributes["RunInnerSequence"].Value));			        
			        break;
                case "RunSeqAfterCurrentSeq":
			        yield return StartCoroutine(RunSeqAfterCurrentSeq(node));			        
			        break;
			    case "ForceDialogueBoxOff":
			        AO.dialoguebox.ForceEnd();
					// The wait cursor is shown again after the dialogue box is forced off.
					AO.MouseWaitIcon(true);
			        break;
			    case "AmmutFireBlaster":
			        yield return StartCoroutine("AmmutFireBlaster", node);
			        break;
			    case "FadeOutSprite":
			        AO.Instance.FadeOutSprite(node.Attributes["object"].Value,
			                                  AO.parseStringToFloat(node.Attributes["time"].Value));
			        break;
			    case "FadeInSprite":
			        AO.Instance.FadeInSprite(node.Attributes["object"].Value,
			                                 AO.parseStringToFloat(node.Attributes["alphaVal"].Value),
			                                 AO.parseStringToFloat(node.Attributes["time"].Value));
			        break;
			    case "FadeOutSpriteMoveFadeBackInSprite":
			        // Fade-out, move, then fade-in. With FadeOutTime 1 and FadeInTime 0.5, the
			        // sprite fades for 1 s and the step waits 1.25 s. It then moves the object to
			        // (x, 2, z), waits a frame, fades in to alphaVal, and waits 0.75 s.
			        float fadeoutTime = AO.parseStringToFloat(node.Attributes["FadeOutTime"].Value);
			        string objectname = node.Attributes["object"].Value;
			        AO.Instance.FadeOutSprite(objectname, fadeoutTime);
			        yield return new WaitForSeconds(fadeoutTime + 0.25f);
			        moveObjectTo(node, GameObject.Find(objectname));
			        float fadeintime = AO.parseStringToFloat(node.Attributes["FadeInTime"].Value);
			        yield return null;
			        AO.Instance.FadeInSprite(objectname, AO.parseStringToFloat(node.Attributes["alphaVal"].Value),
			                                 fadeintime);
			        yield return new WaitForSeconds(fadeintime + 0.25f);
			        break;
			    case "DeactivateDialogueQuestion":
			        AO.dialoguebox.DeactivateQuestion(node.Attributes["question"].Value);
			        break;
			    case "EnableDialogueQuestion":
			        AO.dialoguebox.ActivateQuestion(node.Attributes["question"].Value);
			        break;
			    case "AutoSave":
			        yield return StartCoroutine("AutoSave", node);
			        break;
			    case "AllowSaving":
			        yield return StartCoroutine("AllowSaving", node);
			        break;
			    case "FallOver":
			        // Enum.Parse is case-sensitive and throws ArgumentException when direction
			        // names no member of AO.fallDirection.
			        AO.CharacterFallOver(node.Attributes["character"].Value,
			                             (AO.fallDirection)
			                             Enum.Parse(typeof (AO.fallDirection), node.Attributes["direction"].Value));
			        break;
			    case "SetSprite":
			        AO.ChangeSprite(GameObject.Find(node.Attributes["object"].Value), node.Attributes["newsprite"].Value);
			        break;
			    case "MoveToVentSystem":
			        // fromroom must name a member of SETCityTwoFunctions.room; the vent entry is
			        // awaited.
			        yield return
			            StartCoroutine(SETCityTwoFunctions.EnterVentSystem(
			                (SETCityTwoFunctions.room) Enum.Parse(typeof (SETCityTwoFunctions.room),
			                                                      node.Attributes["fromroom"].Value), false, false));
			        break;
			    case "EnableSpriteShadows":
			        SpriteShadowMaster.Instance.ReenableLights();
			        break;
			    case "DisableSpriteShadows":
			        SpriteShadowMaster.Instance.DisableLights();
			        break;
			    case "RotateTo":
			        GameObject obj = GameObject.Find(node.Attributes["obj"].Value);
			        float time = AO.parseStringToFloat(node.Attributes["time"].Value);
			        // A positive time tweens the local rotation and waits time plus 0.2 s, so a
			        // time of 1 waits 1.2 s. Zero or less sets the angles at once and waits a
			        // single frame.
			        if (time > 0)
			        {
			            iTween.RotateTo(
			                obj,
			                iTween.Hash(
			                    "islocal", true,
			                    "x", AO.parseStringToFloat(node.Attributes["x"].Value),
			                    "y", AO.parseStringToFloat(node.Attributes["y"].Value),
			                    "z", AO.parseStringToFloat(node.Attributes["z"].Value),
			                    "time", time
			                    )
			                );
			            yield return new WaitForSeconds(time + 0.2f);
			        }
			        else //snap to angle
			        {
			            obj.transform.localEulerAngles = new Vector3(AO.parseStringToFloat(node.Attributes["x"].Value),
			                                                         AO.parseStringToFloat(node.Attributes["y"].Value),
			                                                         AO.parseStringToFloat(node.Attributes["z"].Value));
			            yield return null;
			        }
			        break;
			    case "FastForwardButton":
			        FastForward.Instance.Align();
			        break;
			    case "HideFastForwardButton":
			        FastForward.Instance.Hide();
			        break;
			    case "SprintButton":
			        SprintButton.Instance.Align();
			        break;
			    case "HideSprintButton":
			        SprintButton.Instance.Hide();
			        break;
			    case "StateCheckRunSequence":
			        yield return StartCoroutine("StateCheckRunSequence", node);
			        break;
			    case "RunSpriteColorSequence":
			        yield return StartCoroutine("RunSpriteColorSequence", node);
			        break;
			    case "ShakeObject":
			        yield return StartCoroutine("ShakeObject", node);
			        break;
			    case "ScaleSpriteOverTime":
			        yield return StartCoroutine("ScaleSpriteOverTime", node);
			        break;
			    case "DeathMenu":
			        // Started without a node argument and not awaited.
			        StartCoroutine("DeathMenu");
			        break;
			    case "StopParticleSystem":
			        yield return StartCoroutine("StopParticleSystem", node);
			        break;
			    case "PlayParticleSystem":
			        yield return StartCoroutine("PlayParticleSystem", node);
			        break;
			    case "StartSecondarySequence":
			        yield return StartCoroutine("StartSecondarySequence", node);
			        break;
			    case "StopSecondarySequence":
			        yield return StartCoroutine("StopSecondarySequence", node);
			        break;
			    case "DisablePlayerCharWalk":
			        AO.Instance.DisablePlayerCharacterWalking();
			        break;
			    case "EnablePlayerCharWalk":
			        AO.Instance.EnablePlayerCharacterWalking();
			        break;
			    case "DirectlyMoveToArea":
			        yield return StartCoroutine("DirectlyMoveToArea", node);
			        break;
			    case "SetNewStateAfterSeq":
			        // Stores newState to be applied after the whole sequence ends.
			        yield return StartCoroutine("SetNewStateAfterSeq", node);
			        break;
			    case "SpeakNoWait":
			        yield return StartCoroutine("SpeakNoWait", node);
			        break;
			    case "StopAiPatrol":
			        yield return StartCoroutine("StopAiPatrol", node);
			        break;
			    case "StartAiPatrol":
			        yield return StartCoroutine("StartAiPatrol", node);
			        break;
			    case "ClippingPlanesOff":
			        yield return StartCoroutine("ClippingPlanesOff", node);
			        break;
			    case "ClippingPlanesMatchCamera":
			        yield return StartCoroutine("ClippingPlanesMatchCamera", node);
			        break;
			    case "Play2dExplosion":
			        yield return StartCoroutine("Play2dExplosion", node);
			        break;
			    case "CheckDistanceRunSequence":
			        yield return StartCoroutine("CheckDistanceRunSequence", node);
			        break;
			    case "CheckSpriteEnabledRunSeq":
			        yield return StartCoroutine("CheckSpriteEnabledRunSeq", node);
			        break;
			    case "ShowTextSpriteButton":
			        yield return StartCoroutine("ShowTextSpriteButton", node);
			        break;
			    case "HideTextSpriteButton":
			        yield return StartCoroutine("HideTextSpriteButton", node);
			        break;
			    case "ChangeSpriteShear":
			        yield return StartCoroutine("ChangeSpriteShear", node);
			        break;
			    case "CheckActiveArea":
			        yield return StartCoroutine("CheckActiveArea", node);
			        break;
					case "Achievement":
						// achNumber is parsed as an integer and passed to Achievements.
						Achievements.Instance.SetAchievement(AO.parseStringToInt(node.Attributes["achNumber"].Value));
						break;
					case "UnityAnimation":
							yield return StartCoroutine("UnityAnimation", node);
					break;
			    default:
			        break;
			} //end switch
		} //end foreach
        // One final frame passes after all attributes have been handled.
        yield return null;
	}//end PreDefNode

	/// <summary>
	/// Places the object at (x, 2, z) from the element's x and z attributes, always at a height of
	/// 2.
	/// </summary>
	void moveObjectTo(XmlNode node, GameObject obj)
	{
		float newObjXVal = AO.parseStringToFloat(node.Attributes["x"].Value);
		float newObjZVal = AO.parseStringToFloat(node.Attributes["z"].Value);
		
		obj.transform.position = new Vector3(newObjXVal, 2, newObjZVal);
	}
	    
	/// <summary>
	/// Replaces the loaded XML with PathToXmlDir + filename + ".xml"; the sequence dictionary is
	/// not rebuilt.
	/// </summary>
	public void SwitchFile(string filename)
	{
	    doc.RemoveAll();
	    string fileContents = DialogueXmlReader.ReturnStringFromFile(DialogueXmlReader.PathToXmlDir + filename + ".xml");
	    doc.Load(new StringReader(fileContents));
	    Inventory.Instance.SetCurrentInvSeq();
	}
    
	/// <summary>
	/// Each DefaultEventSequence on the child object Sequences is set up before it is registered.
	/// The lookup throws when that child is missing, and Add throws ArgumentException when two
	/// components share a sequenceName.
	/// </summary>
	private void SetupSequences()
	{
		sequenceDictionary = new Dictionary<string, DefaultEventSequence>();
				
		Component[] foundComponents = transform.Find("Sequences").gameObject.GetComponents(typeof(DefaultEventSequence));
		foreach (Component comp in foundComponents)
		{
		    DefaultEventSequence cs = comp as DefaultEventSequence;
            cs.SetupSequence();
			sequenceDictionary.Add(cs.sequenceName, comp as DefaultEventSequence);			
		}		
	}
	
	//predefined actions
	private IEnumerator aud(XmlNode node)
	{
		// audPath may carry a volume after a comma, so "boom,0.5" plays at 0.5; without a comma
		// the volume is 1.0.
		string audioFile = node.Attributes["audPath"].Value;
		float volume = 1.0f;
		if (audioFile.Contains(","))
		{
			volume = AO.parseStringToFloat(AO.splitStringToArray(audioFile, ',')[1]);
		}
		
		// loop="true" (any case) starts a repeating sound keyed by loopID, or by audPath when
		// loopID is missing or empty; that key is what StopAudioLoop's audID must match. The
		// volume is not used for loops.
		if (node.Attributes["loop"] != null)
		{
		    if (node.Attributes["loop"].Value.ToLower() == "true")
		    {
                string audID = string.Empty;
                if (node.Attributes["loopID"] != null)
                {
                    audID = node.Attributes["loopID"].Value;
                }
                if (audID == string.Empty)
		        {
		            AO.PlayRepeatingSound(audioFile, audioFile);
		        }
		        else
		        {
		            AO.PlayRepeatingSound(audioFile, audID);
		        }
		    }
		    else
		    {
		        AO.PlayAudioClip(audioFile, volume);
		    }
		}
		else
		{
		    AO.PlayAudioClip(audioFile, volume);
		}
		 	
		yield return null;
	}//end aud

    /// <summary>
    /// Walks the named character to (x, 0, z), waits, turns it to face directionToFace, and then
    /// plays its interaction animation when playinteraction is "true". The playinteraction
    /// attribute is required.
    /// </summary>
    private IEnumerator WalkToPointFaceInteraction(XmlNode node)
    {
        string character = node.Attributes["character"].Value;
        float x = AO.parseStringToFloat(node.Attributes["x"].Value);
        float z = AO.parseStringToFloat(node.Attributes["z"].Value);
        
        yield return StartCoroutine( AO.Instance.NPCWalkToPoint(new Vector3(x,0,z), character));
        yield return null;
        AO.Instance.Face(character, node.Attributes["directionToFace"].Value);
        yield return null;
        if (node.Attributes["playinteraction"].Value.ToLower() == "true")
        {
           yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni(character));
        }
    }

    /// <summary>
    /// Saves only while SaveSystemV1 allows saving and a filename attribute exists. A real name has
    /// spaces replaced, so "Ship Deck" becomes "Ship_Deck"; "", " " and "none" are passed to
    /// continueSave unchanged.
    /// </summary>
    private IEnumerator AutoSave(XmlNode node)
    {
        if (SaveSystemV1.Instance.allowSaving)
        {
            if (node.Attributes["filename"] != null)
            {
                string fileName = node.Attributes["filename"].Value;
                if (fileName != string.Empty && fileName != " " && fileName.ToLower() != "none")
                {
                    fileName = fileName.Replace(" ", "_");
                    yield return StartCoroutine(SaveSystemV1.Instance.continueSave(fileName));
                }
                else
                {
                    yield return StartCoroutine(SaveSystemV1.Instance.continueSave(fileName));
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// "player" in any case for obj1 is replaced by the player object's name; one frame passes
    /// before and after the turn.
    /// </summary>
    private IEnumerator Face(XmlNode node)
    {
        yield return null;
        string obj1 = node.Attributes["obj1"].Value;
        if (obj1.ToLower() == "player")
        {
            obj1 = AO.player.name;
        }
        AO.Instance.Face(obj1, node.Attributes["obj2"].Value);
        yield return null;
    }
    
    /// <summary>
    /// "player" in any case is replaced by the player object's name; the step waits for the
    /// interaction animation to finish.
    /// </summary>
    private IEnumerator PlayInteractionAnimation(XmlNode node)
    {
        string character = node.Attributes["character"].Value;
        if (character.ToLower() == "player")
        {
            character = AO.player.name;
        }
        yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni(character));
    }

    /// <summary>
    /// The gameobject attribute may list names: "A, B" has its spaces removed and is split into "A"
    /// and "B", and each is turned off.
    /// </summary>
    private IEnumerator TurnOffSprite(XmlNode node)
    {
        string obj = node.Attributes["gameobject"].Value;
        if (obj.Contains(","))
        {
            string[] objects = obj.Replace(" ", string.Empty).Split(',');
            foreach (string spObj in objects)
            {
                SpriteToggleHelper(spObj, false);
            }
        }
        else
        {
            SpriteToggleHelper(obj, false);
        }
        yield return null;
    }

	private IEnumerator TurnOnSprite(XmlNode node)
	{
        string obj = node.Attributes["gameobject"].Value;
        if (obj.Contains(","))
        {
            string[] objects = obj.Replace(" ", string.Empty).Split(',');
            foreach (string spObj in objects)
            {
                SpriteToggleHelper(spObj, true);
            }
        }
        else
        {
            SpriteToggleHelper(obj, true);
        }
	    yield return null;
	}

    /// <summary>
    /// Toggles the object's SpriteTranslator, and its collider when it has one. The object must
    /// exist and carry a SpriteTranslator.
    /// </summary>
    void SpriteToggleHelper(string spObjName, bool on)
    {
        GameObject spObj = GameObject.Find(spObjName);
        spObj.GetComponent<SpriteTranslator>().enabled = on;
        if (spObj.collider != null)
        {
            spObj.collider.enabled = on;
        }
    }
    
    /// <summary>
    /// duringsequence="true" (any case) waits for the shot to finish; any other value, or no
    /// attribute, starts the shot and continues at once.
    /// </summary>
    private IEnumerator AmmutFireBlaster(XmlNode node)
    {
        if (node.Attributes["duringsequence"] != null)
        {
            if (node.Attributes["duringsequence"].Value.ToLower() == "true")
            {
                yield return StartCoroutine(FireDuringSequence(node));
            }
            else
            {
                FireWithSequence(node);
            }

        }
        else
        {
            FireWithSequence(node);
        }   
        yield return null;
    }

    private IEnumerator FireDuringSequence(XmlNode node)
    {
        // Looks up the object named "Ammut" and does nothing if its FireBlasterPlayerScript
        // reports the player dead. A missing, empty, "auto" or "lastclicked" target aims at the
        // clicked object. The coroutine runs on AO.Instance, so StopSequence does not stop it.
        GameObject ammut = GameObject.Find("Ammut");
		if (!ammut.GetComponent<FireBlasterPlayerScript>().playerDead)
		{
			string target;
			if (node.Attributes["target"] == null)
			{
				target = string.Empty;
			}
			else
			{
		        target = node.Attributes["target"].Value;
			}
			if (target == string.Empty || target.ToLower() == "auto" || target.ToLower() == "lastclicked")
			{
				yield return AO.Instance.StartCoroutine(
					ammut.GetComponent<FireBlasterPlayerScript>().FireDuringSequence(InteractionDialogue.activeObject,
					                                               	   	    		 InteractionDialogue.activeObject.tag));
			}
			else
			{
				GameObject targ = GameObject.Find(target);
				yield return AO.Instance.StartCoroutine(
					ammut.GetComponent<FireBlasterPlayerScript>().FireDuringSequence(targ, targ.tag));
			}

	        
		}
    }

    private void FireWithSequence(XmlNode node)
    {
        // Same targeting rules as FireDuringSequence, but calls fire and does not wait for it.
        GameObject ammut = GameObject.Find("Ammut");
		if (!ammut.GetComponent<FireBlasterPlayerScript>().playerDead)
		{
			string target;
			if (node.Attributes["target"] == null)
			{
				target = string.Empty;
			}
			else
			{
		        target = node.Attributes["target"].Value;
			}
			if (target == string.Empty || target.ToLower() == "auto" || target.ToLower() == "lastclicked")
			{
	            AO.Instance.StartCoroutine(
	                ammut.GetComponent<FireBlasterPlayerScript>().fire(InteractionDialogue.activeObject,
	                                                                   InteractionDialogue.activeObject.tag));
			}
			else
			{
				GameObject targ = GameObject.Find(target);
				AO.Instance.StartCoroutine(
					ammut.GetComponent<FireBlasterPlayerScript>().fire(targ, targ.tag));
			}
		}
    }

    private IEnumerator RunSpriteColorSequence(XmlNode node)
    {
        yield return null;
        // Waits one frame, then starts the colour sequence on the sprite's own component so it
        // runs independently of this sequence.
        SpriteTranslator spObj = GameObject.Find(node.Attributes["spriteObject"].Value).GetComponent<SpriteTranslator>();        
		spObj.StartCoroutine(spObj.RunColorSequence());
    }

    private IEnumerator ShakeObject(XmlNode node)
    {
        yield return null;
        string objNameShake = node.Attributes["ObjName"].Value;
        float shakeTime = AO.parseStringToFloat(node.Attributes["ShakeTime"].Value);
        // "MainCamera", without a space, triggers the image-effects camera shake. Any other name
        // is shaken by iTween using xAmount and zAmount, with no vertical shake.
        if (objNameShake == "MainCamera")
        {
            StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(shakeTime));
        }
        else
        {
            float xShake = AO.parseStringToFloat(node.Attributes["xAmount"].Value);
            float zShake = AO.parseStringToFloat(node.Attributes["zAmount"].Value);
            iTween.ShakePosition(GameObject.Find(objNameShake), new Vector3(xShake, 0, zShake), shakeTime);
        }        
    }

    private IEnumerator ScaleSpriteOverTime(XmlNode node)
    {
        yield return null;
        string spriteName = node.Attributes["spriteName"].Value;
        float xAmount = AO.parseStringToFloat(node.Attributes["xAmount"].Value);
        float yAmount = AO.parseStringToFloat(node.Attributes["yAmount"].Value);
        float time = AO.parseStringToFloat(node.Attributes["time"].Value);
        // The scale lerp is started but not awaited.
        StartCoroutine(GameObject.Find(spriteName).GetComponent<SpriteTranslator>()
            .ChangeSpriteScaleLerp(new Vector2(xAmount, yAmount), time));
    }

    private IEnumerator DeathMenu()
    {
        yield return null;
        MainMenuEx2d.Instance.deathMenu();
    }

    private IEnumerator PlayParticleSystem(XmlNode node)
    {
        yield return null;
        string objName = node.Attributes["gameObj"].Value;
        // gameObj must name an object that has a particle system.
        GameObject.Find(objName).particleSystem.Play();
    }

    private IEnumerator StopParticleSystem(XmlNode node)
    {
        yield return null;

        string objName = node.Attributes["gameObj"].Value;
        GameObject.Find(objName).particleSystem.Stop();
    }

    private IEnumerator StartSecondarySequence(XmlNode node)
    {
        yield return null;
        bool loop;
        // The loop attribute is required; only "true" in any case loops.
        if (node.Attributes["loop"].Value.ToLower() == "true")
        {
            loop = true;
        }
        else
        {
            loop = false;
        }
        SecondarSequenceRunner.Instance.RunSideSequence(node.Attributes["seq"].Value, loop);
    }

    private IEnumerator StopSecondarySequence(XmlNode node)
    {
        yield return null;
        SecondarSequenceRunner.Instance.StopSideSequence(node.Attributes["seq"].Value);
    }

    /// <summary>
    /// Picks a sequence by comparing an object's state with lookingforstate. A comma in obj hands
    /// off to MultiObjStateCheck. A missing object or Interactor logs and stops the step.
    /// </summary>
    private IEnumerator StateCheckRunSequence(XmlNode node)
    {
        yield return null;
        if (node.Attributes["obj"].Value.Contains(","))
        {
            yield return StartCoroutine(MultiObjStateCheck(node));
            yield break;
        }

        string seqToRun = string.Empty;
        GameObject interobj = GameObject.Find((node.Attributes["obj"].Value));
        if (interobj == null)
        {
            Debug.Log("Error object " + node.Attributes["obj"].Value + " does not exist");
            yield break;
        }
        Interactor objinteractor;

        if (interobj.GetComponent<Interactor>())
        {
            objinteractor = interobj.GetComponent<Interactor>();
        }
        else
        {
            Debug.Log("Error interactor not available for " + node.Attributes["obj"].Value);
            yield break;
        }

        // With lookingforstate "2" and objectState 2, positiveseq is chosen. Otherwise negseq is
        // chosen, unless it is "none" or empty, in which case seqToRun stays empty.
        if (objinteractor.objectState == AO.parseStringToInt(node.Attributes["lookingforstate"].Value))
        {
            seqToRun = node.Attributes["positiveseq"].Value;
        }
        else
        {
            string negseq = node.Attributes["negseq"].Value;
            if (negseq != "none" && negseq != string.Empty)
            {
                seqToRun = negseq;
            }
        }
        // When runasnew is missing or "true", the choice is queued in runnewseq, even when it is
        // empty. Any other value runs a non-empty choice immediately as a nested sequence.
        if (node.Attributes["runasnew"] != null)
        {
			if (node.Attributes["runasnew"].Value.ToLower() == "true")
			{
            	runnewseq = seqToRun;
			}
			else if (seqToRun != string.Empty)
			{
				yield return StartCoroutine(StartInnerSequence(seqToRun));
			}
        }
        else
        {
            runnewseq = seqToRun;
        }
    }

    private IEnumerator RunSeqAfterCurrentSeq(XmlNode node)
    {
        yield return null;
        // Overwrites any previously queued sequence; the queued sequence starts only after the
        // current one ends.
        runnewseq = node.Attributes["runnewseq"].Value;
    }

    /// <summary>
    /// Pairs objects and states by index, so for obj "A,B" and lookingforstate "1,0", A must be in
    /// state 1 and B in state 0. The first mismatch selects negseq. A missing object or Interactor
    /// logs and ends the step with nothing queued.
    /// </summary>
    private IEnumerator MultiObjStateCheck(XmlNode node)
    {
        string[] objects = AO.splitStringToArray(node.Attributes["obj"].Value, ',');
        string[] states = AO.splitStringToArray(node.Attributes["lookingforstate"].Value, ',');
        bool posSeq = true;
        string seqToRun = string.Empty;
        for (int i = 0; i < objects.Length ; i++)
        {
            string objName = objects[i];
            string objState = states[i];
            GameObject interobj = GameObject.Find((objName));
            if (interobj == null)
            {
                Debug.Log("Error object " + objName + " does not exist");
                yield break;
            }
            Interactor objinteractor;

            if (interobj.GetComponent<Interactor>())
            {
                objinteractor = interobj.GetComponent<Interactor>();
            }
            else
            {
                Debug.Log("Error interactor not available for " + objName);
                yield break;
            }
            if (objinteractor.objectState != AO.parseStringToInt(objState))
            {
                posSeq = false;
                break;
            }
        }
        if (posSeq)
        {
            seqToRun = node.Attributes["positiveseq"].Value;
        }
        else
        {
            seqToRun = node.Attributes["negseq"].Value;
        }

        // "none" or an empty choice ends the step without touching runnewseq.
        if (seqToRun == string.Empty || seqToRun == "none")
        {
            yield break;
        }
        if (node.Attributes["runasnew"] != null)
        {
			if (node.Attributes["runasnew"].Value.ToLower() == "true")
			{
            	runnewseq = seqToRun;
			}
			else
			{
				yield return StartCoroutine(StartInnerSequence(seqToRun));
			}
        }
        else
        {
            runnewseq = seqToRun;
        }
    }

    private IEnumerator DirectlyMoveToArea(XmlNode node)
    {
        // The trigger object is named "MoveTo" plus areaName, so "Hall" uses "MoveToHall". The
        // useWalk attribute is required.
        TriggerMoveToNewArea area = GameObject.Find("MoveTo" + node.Attributes["areaName"].Value).GetComponent<TriggerMoveToNewArea>();
        bool useWalk = false;
        if (node.Attributes["useWalk"].Value.ToLower() == "true")
        {
            useWalk = true;
        }

        // fadeInOut set to "true" or "false" overrides the area's setting only for this move; any
        // other value keeps it, and the original is restored after MoveToArea finishes.
        bool areaFadeBefore = area.fadeInOut;
        if (node.Attributes["fadeInOut"] != null)
        {
            string fadeInOutText = node.Attributes["fadeInOut"].Value.ToLower();
			if (fadeInOutText == "false")
			{
	            area.fadeInOut = false;				
			}
			else if (fadeInOutText == "true")
			{
				area.fadeInOut = true;
			}
        }

        yield return StartCoroutine(area.MoveToArea(useWalk));
        area.fadeInOut = areaFadeBefore;
    }

    private IEnumerator SetNewStateAfterSeq(XmlNode node)
    {
        yield return null;
        setstateafter = node.Attributes["newState"].Value;
    }

    private IEnumerator AllowSaving(XmlNode node)
    {
        yield return null;
        // Only "true" or "false" in any case change saving; anything else logs an error naming the
        // current sequence.
        string allow = node.Attributes["allow"].Value;
        if (allow.ToLower() == "true")
        {
            SaveSystemV1.Instance.SetAllowSaving(true);
        }
        else if (allow.ToLower() == "false")
        {
            SaveSystemV1.Instance.SetAllowSaving(false);
        }
        else
        {
            Debug.LogError("XML error for set allow saving " + currentSequence);
        }
    }

    private IEnumerator SpeakNoWait(XmlNode node)
    {
        string character = node.Attributes["character"].Value;
        string text = node.Attributes["text"].Value;
        yield return null;      
        // Speech is started without waiting, so the sequence continues while the line plays.
        StartCoroutine(AO.Instance.Speak(character, text, InteractionDialogue.activeObject));
    }

    private IEnumerator StopAiPatrol(XmlNode node)
    {
        string character = node.Attributes["character"].Value;
        GameObject obj = GameObject.Find(character);
        // The advanced patrol component is used when present; otherwise the object must carry
        // AdventureAIPatrol.
        if (obj.GetComponent<AdventureAIPatrolAdvanced>())
        {
            obj.GetComponent<AdventureAIPatrolAdvanced>().StopMoving();
        }
        else
        {
            obj.GetComponent<AdventureAIPatrol>().StopMoving();
        }
        yield return null;
    }

    private IEnumerator StartAiPatrol(XmlNode node)
    {
        string character = node.Attributes["character"].Value;
        GameObject obj = GameObject.Find(character);
        if (obj.GetComponent<AdventureAIPatrolAdvanced>())
        {
            obj.GetComponent<AdventureAIPatrolAdvanced>().StartPatrolling(true);
        }
        else
        {
            obj.GetComponent<AdventureAIPatrol>().StartPatrolling();
        }

        yield return null;
    }

    private IEnumerator StopAudioLoop(XmlNode node)
    {        
        yield return null;
        // audID must match the key used when the loop was started in aud; time is passed to
        // StopRepeatingSound.
        string audFile = node.Attributes["audID"].Value;
        float time = AO.parseStringToFloat(node.Attributes["time"].Value);
        AO.StopRepeatingSound(audFile,time);        
    }

    private IEnumerator ClippingPlanesOff(XmlNode node)
    {
        yield return null;
        ClippingPlanesController.Instance.DisableClippings();
    }

    private IEnumerator ClippingPlanesMatchCamera(XmlNode node)
    {
        yield return null;
        ClippingPlanesController.Instance.MatchCamFollowLimits();
    }

    private IEnumerator Play2dExplosion(XmlNode node)
    {
        yield return null;
        Vector3 pos = new Vector3(AO.parseStringToFloat(node.Attributes["x"].Value), AO.parseStringToFloat(node.Attributes["y"].Value), AO.parseStringToFloat(node.Attributes["z"].Value));
        bool playSound = false;
        // "true" or "false" set the explosion's own sound. Any other value is treated as a clip
        // name and played at once, and the explosion then plays without its own sound.
        string ps = node.Attributes["playSound"].Value;
        if (ps.ToLower() == "true")
        {
            playSound = true;
        }
        else if (ps.ToLower() == "false")
        {
            playSound = false;
        }
        else
        {
            SoundEffects.PlayAudioClip(ps);
        }
        Vector2 scale = new Vector2(AO.parseStringToFloat(node.Attributes["scaleX"].Value), AO.parseStringToFloat(node.Attributes["scaleY"].Value));
        AO.Play2dExplosion(pos, playSound, scale);
    }

    private IEnumerator CheckDistanceRunSequence(XmlNode node)
    {
        yield return null;
        // A distance equal to minimumDist counts as close: with a distance of 3 and a minimum of 5
        // or of 3, lessThanSeq is queued; with a distance of 6, greaterThanSeq is queued.
        float distance = Vector3.Distance((GameObject.Find(node.Attributes["obj1"].Value).transform.position), GameObject.Find(node.Attributes["obj2"].Value).transform.position);
        if (distance <= AO.parseStringToFloat(node.Attributes["minimumDist"].Value))
        {
            runnewseq = node.Attributes["lessThanSeq"].Value;
        }
        else
        {
            runnewseq = node.Attributes["greaterThanSeq"].Value;
        }
    }

    private IEnumerator ShowTextSpriteButton(XmlNode node)
    {
        yield return null;
        TextButtonBase button = GameObject.Find(node.Attributes["objectname"].Value).GetComponent<TextButtonBase>();
        // overrideSeq is required; it replaces the button's sequence unless it is empty or "none",
        // and the button is aligned afterwards either way.
        string overrideSeq = node.Attributes["overrideSeq"].Value;
        if (overrideSeq != string.Empty && overrideSeq.ToLower() != "none")
        {
            button.sequenceToRun = overrideSeq;
        }
        button.Align();
    }

    private IEnumerator HideTextSpriteButton(XmlNode node)
    {
        yield return null;
        GameObject.Find(node.Attributes["objectname"].Value).GetComponent<TextButtonBase>().Hide();        
    }

    private IEnumerator ChangeSpriteShear(XmlNode node)
    {
        yield return null;
        SpriteTranslator sp = GameObject.Find(node.Attributes["objectname"].Value).GetComponent<SpriteTranslator>();
        Vector2 newShear = new Vector2(AO.parseStringToFloat(node.Attributes["x"].Value), AO.parseStringToFloat(node.Attributes["y"].Value));
        // The shear change is started but not awaited.
        StartCoroutine(sp.ChangeSpriteShearLerp(newShear, AO.parseStringToFloat(node.Attributes["time"].Value)));

    }

    private IEnumerator MoveObjectTowardPointNoYieldLocal(XmlNode node)
    {
        string objName = node.Attributes["object"].Value;
        GameObject newObjToMoveNoYield = GameObject.Find(objName);

        Vector3 newObjPosNY = new Vector3(AO.parseStringToFloat(node.Attributes["x"].Value), AO.parseStringToFloat(node.Attributes["y"].Value), AO.parseStringToFloat(node.Attributes["z"].Value));
        
        // The local move is started but not awaited; the step returns after one frame.
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerpLocal(newObjToMoveNoYield.transform, newObjPosNY,
                                                                          AO.parseStringToFloat(node.Attributes["time"].Value)));
        yield return null;
    }

    private IEnumerator CheckActiveArea(XmlNode node)
    {
        string areaName = node.Attributes["areaName"].Value;
        // The active area is read from CamFollowLimits on the object named "MoveToTriggers". A
        // match queues posSeq; otherwise a non-empty negSeq is queued, and an empty negSeq leaves
        // runnewseq unchanged.
        CamFollowLimits _limits = GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>();
        if (_limits._activeArea == areaName)
        {
            runnewseq = node.Attributes["posSeq"].Value;
        }
        else
        {
            string negseq = node.Attributes["negSeq"].Value;
            if (negseq != string.Empty)
            {
                runnewseq = node.Attributes["negSeq"].Value;
            }            
        }            
        yield return null;
        
    }

    private IEnumerator UnityAnimation(XmlNode node)
    {
        GameObject obj = GameObject.Find(node.Attributes["object"].Value);
        // A missing object skips playback. When yield is "true", the step waits for the clip's
        // length before its final frame.
        if (obj != null)
        {
            string anim = node.Attributes["animName"].Value;
            obj.animation.Play(node.Attributes["animName"].Value);
            if (node.Attributes["yield"].Value.ToLower() == "true")
            {
                yield return new WaitForSeconds(obj.animation.GetClip(anim).length);
            }
        }
        yield return null;
    }

    private IEnumerator CheckSpriteEnabledRunSeq(XmlNode node)
    {
        SpriteTranslator sp = GameObject.Find(node.Attributes["sprite"].Value).GetComponent<SpriteTranslator>();
        // The enabled state of the SpriteTranslator component decides between EnabledSeq and
        // DisabledSeq, which is queued to run after the current sequence.
        if (sp.enabled)
        {
            runnewseq = node.Attributes["EnabledSeq"].Value;
        }
        else
        {
            runnewseq = node.Attributes["DisabledSeq"].Value;
        }
        yield return null;
    }
}
