using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs one conversation. Each line is shown by Speak, and when a page ends, End rebuilds the
/// answer list, leaving out any ids stored in deactiveQuestions. That list and the page number are
/// what get saved.
/// </summary>
public class DialogueDisplay : MonoBehaviour {
	
	//variables that can be set to send the dialogue box into the questions and then back into the dialogue when a page that
	//requires it has ended
	public int page;
	/// <summary>
	/// The literal "none" means no sequence runs before the questions come back.
	/// </summary>
	public string tempFunction;
	/// <summary>
	/// Either of these can be a comma list of ids or the literal "none".
	/// </summary>
	public string activateQ;
	public string deactivateQ;
	private List<Question> askquestions = new List<Question>();
	private List<string> deactiveQuestions = new List<string>();
	
	/// <summary>
	/// Set only by a four-part portrait string. It runs after the player clicks, and Speak waits
	/// for it to finish.
	/// </summary>
	private string seqToEndLine = string.Empty; //used to run a sequence at the end of the line
	
	//should be used when naming characters to create exceptions for the name of the readableFile
	//so a scene can reference whatever readable file the designers want
	[System.Serializable]
	public class CharacterNameOveride
	{
		public string IdentName;
		public string ReadableName;
	}
	
	
	//variables for setting up display
	public GameObject spritefontSend;
	private SpriteFontTranslator displaytext;
	private SpriteTranslator sp;
	private exSpriteBorder bigHeadBorder;
	private exSpriteBorder spBorder;
	
	private SpriteFontTranslator charName;
	private exSpriteBorder charNameBorder;
	
	private Texture2D port1;
	
	//count for questions
	private int i = 0;
	public GameObject questionPrefab;
	private QuestionBakResize questionBak;
	private string characterSpeakingTo;
	
	//Xml reader class to send dialogue display towards
	private DialogueXmlReader dialogueXmlScript;
	
	//pointer camera. Required since dialogue box is uneaffected by main camera
	private Camera pointerCam;
	
	private BoxCollider waitClicker;
	
	/// <summary>
	/// startoverlay returns early while this is true, and only overlayend and ForceEnd clear it.
	/// </summary>
	private bool _inDialogue = false; // just so that repeat calls in this don't happen
	private bool animating; //variable to stop portrait animation
	
	public float questionSizeY;
	
	public List<CharacterNameOveride> nameOverrideList = new List<CharacterNameOveride>();
	
	
	//-----------
	//simple function that adds questions to the interactive dialogue screen
	public void AddQuestion (Question q)
	{
		askquestions.Add(q);
	}
	
	//--------
	//function that is used to check what question is not supposed to be in this dialogue box
	public bool deactiveQuestionsContains (string item)
	{
		foreach(string q in deactiveQuestions)
		{
			if(q == item)
			{
				return true;
			}
		}
		
		return false;
	}
	
	//--------
	//property to use to check if a character is speaking
	public bool inDialogue
	{
		get
		{
			return _inDialogue;
			
		}
	}
	
	
	//--------
	// Use this for initialization
	void Start () 
	{
		//connect the speaktext variables to display the speech and the spritefonts in order to hold questions
		//as well as portraits once a character is talking
		spritefontSend = transform.Find("InteractiveDialogueArea/SpeakingText").gameObject;
		displaytext = spritefontSend.GetComponent<SpriteFontTranslator>();
		
		sp = GameObject.Find("BigHeadBox").GetComponent<SpriteTranslator>();
		
		spBorder = spritefontSend.transform.Find("Box").GetComponent<exSpriteBorder>();
		
		questionBak = GameObject.Find ("QuestionsBak").GetComponent<QuestionBakResize>();
		
		bigHeadBorder = GameObject.Find ("BigHeadBoxBak").GetComponent<exSpriteBorder>();
		
		charName = GameObject.Find ("CharacterName").GetComponent<SpriteFontTranslator>();
		charNameBorder = charName.transform.Find("Box").GetComponent<exSpriteBorder>();
		
		waitClicker = GameObject.Find ("CancelWaiting").GetComponent<BoxCollider>();
		
		//setting necessary components
		pointerCam = GameObject.Find ("Pointer").camera;
		dialogueXmlScript = this.GetComponent<DialogueXmlReader>();
	
		// The box starts hidden, and startoverlay or SpeakDirect turn it on again.
		this.enabled = false;
	} //start
	
	//-----
	//function to set the portrait over the interactive dialogue box 
	public void portrait(string port, bool animatePort)
	{
		//variables to make evaluation of extra string data
		string portName = port;
		bool showPort = true;
		string sideSequenceName = string.Empty;
		
		//process the extra data to see what is included
		if( port.Contains(",") )
		{
			string[] portData = port.Split(',');
			if(portData.Length == 3)
			{
				portName = portData[0];
				if(portData[1] == "false")
				{
					showPort = false;
				}
				sideSequenceName = portData[2];
			}
			else if (portData.Length == 2)
			{
				portName = portData[0];
				if(portData[1] == "false")
				{
					showPort = false;
				}
			}
			else if(portData.Length == 4)
			{
				portName = portData[0];
				if(portData[1] == "false")
				{
					showPort = false;
				}
				sideSequenceName = portData[2];
				
				seqToEndLine = portData[3];
			}
		}
		
		charName.Transparency = 0;
		// The name label uses the override and keeps its spaces, but the sprite name drops spaces
		// and is lowercased, so "Dr Bob" becomes "drbobBig".
		charName.text = CheckNameOverride(portName);
		
		//sending state to portrait on dialogue box
		portName = portName.Replace(" ", string.Empty);
		sp.SetSprite(portName.ToLower() + "Big");
		
		//start a sequence and run it on the dialogueBox if it is necessary.
		if(sideSequenceName != string.Empty && sideSequenceName.ToLower() != "none")
		{
			SecondarSequenceRunner.Instance.RunSideSequence(sideSequenceName, false);
		}
		
		//enable the portrait if necessary
		if(showPort)
		{
			sp.enabled = true;
			if(animatePort)
			{
				StartCoroutine("animatePortrait", portName);
			}
			//turn on the border
			bigHeadBorder.enabled = true;
		}
		else
		{
			sp.enabled = false;
			bigHeadBorder.enabled = false;
		}
	}//portrait
	
	//-------
	//function ebnabled by scenes to override Readable names so that a instead of Dr. Arioc, it could be 
	//Father for Arioc.
	private string CheckNameOverride (string inputName)
	{
		
		//make variables that enables cross checking to find readable name
		string modifiedIdentName = inputName.ToLower();
		modifiedIdentName = modifiedIdentName.Replace(" ", string.Empty);
		foreach(CharacterNameOveride o in nameOverrideList)
		{
			// Matching ignores case and spaces on both sides, and the first match in the list
			// wins.
			if(o.IdentName.ToLower().Replace(" ",string.Empty) == modifiedIdentName)
			{
				//stop and return the name of the character if a difference is found
				return o.ReadableName;
				
			}
		}
		
		//return if nothing is found to be different
		return inputName;
	}
	
	//-------
	//function that animates the portrait if it is animatable
	//--------
	IEnumerator animatePortrait (string charName)
	{
		animating = true;
		
		charName = charName.Replace(" ", string.Empty);
		
		//make a list that contains frames
		List<string> frames = new List<string>();
		// Every atlas element whose name starts with the character name plus "big" is taken as a
		// frame, in atlas order.
		foreach (exAtlas.Element element in (sp.GetComponent<exSprite>().atlas.elements))
		{
			if (element.name.ToLower().StartsWith(charName.ToLower() + "big"))
			{
				frames.Add(element.name);
			}
		}
		
		//if there is one or less frames, the portrait will not animate
		if (frames.Count < 2)
		{
			animating = false;
			StopCoroutine("animatePortrait");
		}
		
		// Loops until SpeakPartTwo or End clears animating. Each frame shows for 0.2 seconds plus
		// one more frame.
		while (animating)
		{
			foreach (string portName in frames)
			{
				sp.SetSprite(portName);
				yield return new WaitForSeconds(.2f);
				yield return null;
			}
		}
		
	}//animatePortrait
	
	
	//-----
	//function used to display speech
	public void SendSpeech(string newText)
	{
		//this wrapping was buggy. opting to break it up with a Ex2dWrapText script
		Ex2dWrapText wrap = spritefontSend.GetComponent<Ex2dWrapText>();
		
		
		// Narrower screens, with an aspect ratio under 1.4 such as 4:3, wrap at 900 units, and
		// wider screens wrap at 1024.
		if(AO.pCam.aspect < 1.4f)
		{
			wrap.width = 900;
		}
		else
		{
			wrap.width = 1024;
		}
		
		// The text is made invisible while it is set, and SpeakPartOne makes it visible again once
		// the box is resized.
		displaytext.Transparency = 0;
		displaytext.text = wrap.WrapText(newText);
	}//SendSpeech
	
	//------
	void PlayAudClip (string name, string text)
	{
		//take out any modifiers that may be stored in the name of the resource to make it easy to grab
		string modName = name;
		if(name.Contains(","))
		{
			string[] splitData = name.Split(',');
			modName = splitData[0];
		}
		
		//load audio clip that sounds like the character.
		AudioClip talking = Resources.Load("Sounds/CharsSpeakingSound/Speak" + modName) as AudioClip;
		if(talking != null)
		{
			audio.clip = talking;
			
			bool grammarCheck = false;
			
			bool playanim = true;
			
			// Short ellipsis-only lines such as "..." (under 6 characters) play no voice sound.
			if (text.Contains(". . .") || text.Contains("..."))
			{
				grammarCheck = true;
			}
			if (grammarCheck && text.Length < 6)
			{
				playanim = false;
			}
			
			//play the sound
			if(playanim)
			{
				audio.Play();
			}
			
		}
	}
	
	//------
	//function used to display speech, complete with pausing the game until the player clicks the mouse
	public IEnumerator Speak(string port, string text)
	{
		
		yield return StartCoroutine(SpeakPartOne(port, text));
		
		//play audio
		PlayAudClip(port, text);
		
		// The voice plays only after the box layout has settled, and the line waits for a click.
		yield return StartCoroutine(AO.Instance.WaitForClick());
		
		//start a sequence if it is necessary
		if(seqToEndLine != string.Empty)
		{
			SecondarSequenceRunner.Instance.RunSideSequence(seqToEndLine, false);
			
			while(SecondarSequenceRunner.Instance.GetRunningSideSeqs.Contains(seqToEndLine))
			{
				yield return null;
			}
			
			seqToEndLine = string.Empty;
		}
		
		SpeakPartTwo();
		
	}//Speak
	
	
	//------
	//function used to display speech, complete with pausing the game until the player clicks the mouse
	public IEnumerator Speak(string port, string text, string audioclipname)
	{
		
		yield return StartCoroutine(SpeakPartOne(port, text));
		
		//load the clip if it exists
		if(Resources.Load(Application.loadedLevelName + "/audio/" + audioclipname) )
		{
			// When a clip exists, the line advances on its own after the clip length plus 0.5
			// seconds instead of waiting for a click.
			audio.clip = Resources.Load(Application.loadedLevelName + "/audio/" + audioclipname) as AudioClip;
			audio.Play();
			yield return StartCoroutine(AO.Instance.WaitExact(audio.clip.length + .5f));
			audio.Stop();
		}
		else//otherwise just go back to the regular loop
		{
			yield return StartCoroutine(AO.Instance.WaitForClick());
		}
		
		//start a sequence if it is necessary
		if(seqToEndLine != string.Empty)
		{
			SecondarSequenceRunner.Instance.RunSideSequence(seqToEndLine, false);
			
			while(SecondarSequenceRunner.Instance.GetRunningSideSeqs.Contains(seqToEndLine))
			{
				yield return null;
			}
			
			seqToEndLine = string.Empty;
		}
		
		SpeakPartTwo();
		
	}
	
	
	
	//_-------
	//function used by the other functions to get the beginning of the speech taken care off
	IEnumerator SpeakPartOne(string port, string text)
	{
		waitClicker.enabled = true;
		
		if(text != "..." && text != ". . .")
		{
			portrait(port, true);
		}		
		else
		{
			portrait(port, false);
		}
		
		SendSpeech(text);
		
		//wait for box to adjust to fit text
		yield return null;
		float dispWidth = displaytext.textRect.width;
		float nameWidth = charName.textRect.width;
		
		if(dispWidth > nameWidth)
		{
			// Both boxes are 20 units wider than the wider of the text and the name. For example,
			// with text 300 and name 120, both boxes become 320.
			float newWidth = dispWidth + 20;
			charNameBorder.width = newWidth;
			spBorder.width = newWidth;
		}
		else
		{
			float newWidth = nameWidth + 20;
			charNameBorder.width = newWidth;
			spBorder.width = newWidth;
		}
		
		spBorder.height = displaytext.textRect.height + 20;
		
		//turn on the speak box
		spBorder.enabled = true;
		charNameBorder.enabled = true;
		charName.enabled = true;
		displaytext.enabled = true;
		
		charName.Transparency = 1;
		displaytext.Transparency = 1;
	}
	
	
	//_---------
	//this should be fired when a line is finished
	void SpeakPartTwo ()
	{
		animating = false;
		// Stops the portrait animation and any voice, and clears a pending end-of-line sequence,
		// so nothing carries over to the next line.
		StopCoroutine("animatePortrait");
		audio.Stop();
		seqToEndLine = string.Empty;
		
		//turn off speak parts
		sp.enabled = false;
		bigHeadBorder.enabled = false;
		charName.enabled = false;
		charNameBorder.enabled = false;
		spBorder.enabled = false;
		
		displaytext.enabled = false;
		
		waitClicker.enabled = false;
	}//SpeakPartTwo
	
	//------
	//function used to display speech directly without having to go through the tedium of dialogueXmlReader
	public IEnumerator SpeakDirect(string charName, string text)
	{
		transform.localPosition = new Vector3(1.888f, -15, 31.16f);
		this.enabled = true;
		
		yield return StartCoroutine(Speak(charName, text));
		
		transform.localPosition = new Vector3(1000,1000,1000);
		this.enabled = false;
		
		// Leaves the click catcher on after a direct speech, unlike End.
		waitClicker.enabled = true;
	}//SpeakDirect
	
	//------
	//used to start the speech. Used mainly by DialogueXmlreader to call the speech bakc up to the pointer
	public void StartSpeech()
	{
		SendSpeech(string.Empty);
	}
	
	//------
	//fucntion that deactivates everything when called
	public void End(int pg)
	{
		animating = false;
		StopCoroutine("animatePortrait");
		sp.enabled = false;
		bigHeadBorder.enabled = false;
		
		spBorder.enabled = false;
		displaytext.enabled = false;
		waitClicker.enabled = false;
		charName.enabled = false;
		
		//variable page holds the current page that the dialogueBox is on.
		page = pg;
		
		SendSpeech(string.Empty);
		
		//start the coroutine that brings back the questions
		StartCoroutine("EndCoroutine");
	}//end
	
	
	//----
	//fucntion that gets the question back up
	IEnumerator EndCoroutine()
	{
		//check to see if an event needs to be run before the questions appear
		if(tempFunction != "none")
		{
			SequenceController.Instance.StartSequence(tempFunction);
			while(SequenceController.Instance.sequenceRunning)
			{
				yield return null;
			}
		}
		
		//make sure everything that would interfere with making new questions is turned off
		yield return null;
		// Waits one frame after the sequence ends, then clears the old choices so that
		// dialogueXmlScript.Questions() can add new ones through AddQuestion.
		askquestions.Clear();
		
		//looks for any deactivate/activate question and sees if the next layout requires
		//a question that still needs to be taken into account
		QuestionActivationDeactivation();
		
		//reload the the questions that are supposed to be in this box through the 
		//XmlReader object
		dialogueXmlScript.Questions();
		yield return StartCoroutine(QuestionBuilder());
	}//EndCoroutine
	
	//-----
	//just fucntion that accomodates the deactiveques and the activeques
	void QuestionActivationDeactivation()
	{
		if (deactivateQ.ToLower() != "none")
		{
			DeactivateQuestion(deactivateQ);
		}
		if (activateQ.ToLower() != "none")
		{
			ActivateQuestion(activateQ);
		}
	}
	
	//------
	//function that creates the questions once all variables have been submitted
	//	to the dialogueBox
	IEnumerator QuestionBuilder()
	{
		questionSizeY = 0.0f;
		int tempNum = 0;
		
		List<SpriteFontTranslator> qObjs = new List<SpriteFontTranslator>();
		
		// Choices are numbered from 1 and stacked 15 units apart going down from z = 3.
		// questionSizeY adds up 2.5 times each collider's height so that questionBak can fit
		// around them.
		for (i = 0; i < askquestions.Count; i++)
		{
			GameObject newQuestion = Instantiate(questionPrefab, new Vector3(0,0,0), transform.rotation) as GameObject;
			exSpriteFont spFont = newQuestion.GetComponent<exSpriteFont>();
			spFont.renderCamera = pointerCam;
			qObjs.Add(spFont.GetComponent<SpriteFontTranslator>());
			
			spFont.text = (i+1).ToString() + ": " + askquestions[i].text;
			DialogueQuestionText diagQText = newQuestion.GetComponent<DialogueQuestionText>();
			diagQText.id = askquestions[i].id;
			diagQText.link = this.gameObject;
			diagQText.charName = characterSpeakingTo;
			
			newQuestion.transform.parent = GameObject.Find("Questions").transform;
			newQuestion.transform.localPosition = new Vector3(11, 0, 3 - tempNum);
			tempNum += 15;
			questionSizeY += (newQuestion.GetComponent<BoxCollider>().size.y * 2.5f) ;
			
		}
		
		//adjust the diaogue gui so that it touches all the questions
		questionBak.Adjust();
		questionBak.gameObject.GetComponent<exSpriteBorder>().enabled = true;
		
		// The collider heights are set to 14 one frame after creation, after the font components
		// have sized them.
		yield return null;
		foreach(SpriteFontTranslator sp in qObjs)
		{	
			BoxCollider col = sp.GetComponent<BoxCollider>();
			col.size = new Vector3(col.size.x, 14, col.size.z);
		}
	}//QuestionBuilder
	
	//------
	//function that starts the dialogue going
	public void startoverlay(string name, string dialogueId, bool NPCFace)
	{
		
		if(_inDialogue == true)
		{
			return;
		}
		_inDialogue = true;
		GameManager.Instance.overlayEnabled = true;
		AO.cursor.CursorPointerMode(true);
		
		//reset questions
		GameObject.Find("Questions").BroadcastMessage("DestroyQuestion", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("QuestionsBak").GetComponent<exSpriteBorder>().enabled = false;
		
		//move the dialogue box into frame
		transform.localPosition = new Vector3(1.888f, -15, 31.16f);
		
		this.enabled = true;
		
		// The player always turns to face the NPC, and NPCFace controls whether the NPC turns
		// back.
		AO.Instance.Face(AO.player.name, name);
		if(NPCFace)
		{
			AO.Instance.Face (name, AO.player.name);
		}
		
		characterSpeakingTo = name;
		
		dialogueXmlScript.SetXmlFile(name);
		
		StartCoroutine(dialogueXmlScript.dialogue (dialogueId, name));
	}//startoverlay
	
	//---
	//function used as a default parameter
	public void startoverlay(string name, string dialogueId)
	{
		startoverlay(name, dialogueId, true);
	}//startoverlay
	
	//------
	public void overlayend()
	{
		// Hides the box by moving it far off screen, and stops any pending question rebuild.
		StopCoroutine("EndCoroutine");
		transform.localPosition = new Vector3(1000,1000,1000);
		GameManager.Instance.overlayEnabled = false;
		AO.cursor.CursorPointerMode(false);
		askquestions.Clear();
		
		_inDialogue = false;
		this.enabled = false;
		
	}//overlayend
	
	
	//-------
	//special function used when the dialogue display is begin used for an event and the event
	//needs to handle returning control to the player
	public void overlayEndInEvent()
	{
		overlayend();
		// Turns the wait icon on right after overlayend, so the event that called this has to give
		// control back to the player.
		AO.MouseWaitIcon(true);
		
	}//overlayEndInEvent
	
	//-------
	public void ForceEnd()
	{
		// Like overlayend, but also destroys the shown questions and turns the wait icon off.
		StopCoroutine("EndCoroutine");
		transform.localPosition = new Vector3(1000,1000,1000);
		transform.Find("InteractiveDialogueArea/Questions").BroadcastMessage("DestroyQuestion", SendMessageOptions.DontRequireReceiver);
		transform.Find("InteractiveDialogueArea/Questions/QuestionsBak").GetComponent<exSpriteBorder>().enabled = false;
		GameManager.Instance.overlayEnabled = false;
		askquestions.Clear();
		AO.MouseWaitIcon(false);
		
		_inDialogue = false;
		this.enabled = false;
	}
	
	
	//----
	//function that deactivates a list of questions from a dialoguebox
	public void DeactivateQuestion (string question)
	{
		if(question.Contains(","))
		{
			// Spaces are removed only from comma lists, so a single id is matched exactly as
			// given. Repeated ids are never added twice.
			string[] splitInput = question.Replace(" ", string.Empty).Split(',');
			foreach(string str in splitInput)
			{
				if(!deactiveQuestions.Contains(str))
				{
					deactiveQuestions.Add(str);
				}
			}
		}
		else
		{
			if(!deactiveQuestions.Contains(question))
			{
				deactiveQuestions.Add(question);
			}
		}
	}//DeactivateQuestion
	
	//-------
	//function that Activates a list of questions from the deactivateQuestions variable in the questions
	public void ActivateQuestion(string question)
	{
		if(question.Contains(","))
		{
			string[] splitInput = question.Replace(" ", string.Empty).Split(',');
			foreach(string str in splitInput)
			{
				if(deactiveQuestions.Contains(str))
				{
					deactiveQuestions.Remove(str);
				}
			}
		}
		else
		{
			if(deactiveQuestions.Contains(question))
			{
				deactiveQuestions.Remove(question);
			}
		}
	}//ActivateQuestion
	
	//------
	//function that activates, deactivates questions
	public void ActivateDeactivateQuestions(string questions, bool activatequestions)
	{
		if(!questions.Contains(","))
		{
			if(activatequestions)
			{
				ActivateQuestion(questions);
			}
			else
			{
				DeactivateQuestion(questions);
			}
		}
		else
		{
			string[] splitData = questions.Replace(" ", string.Empty).Split(',');
			
			foreach(string str in splitData)
			{
				if(activatequestions)
				{
					ActivateQuestion(str);
				}
				else
				{
					DeactivateQuestion(str);
				}
			}
		}
	}
	
	//------
	//function that saves variables to Es2
	public void Save()
	{
		//Save the things that the dialogueXmlReader will break reference on
		ES2.Save(deactiveQuestions, SaveSystemV1.Instance.saveFile+"?tag="+transform.name+"deactiveQuestions");
		
		//Save single things like pages and names
		ES2.Save(page, SaveSystemV1.Instance.saveFile + "?tag=" + transform.name + "page");
	}
	
	//------
	//function that restores all the data. for use later on if it is needed.
	public void Restore()
	{
		//clear old list
		deactiveQuestions.Clear();
		
		//load new things
		deactiveQuestions = ES2.LoadList<string>(SaveSystemV1.Instance.saveFile+"?tag="+transform.name+"deactiveQuestions");
		
		//load simple things
		page = ES2.Load<int>(SaveSystemV1.Instance.saveFile+"?tag="+transform.name+"page");
	}
}
