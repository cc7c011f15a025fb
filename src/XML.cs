/*
 * Loads a character's dialogue XML for the current level and player, adds its questions to
 * DialogueDisplay, and plays dialogue entries line by line as a coroutine. SetXmlFile must run
 * before Questions or dialogue, since both query the root it sets. A dialogue run reads the page,
 * function and question-activation attributes from the chosen entry, speaks each child line, then
 * either ends the conversation or returns to a page. The list of characters whose start entry has
 * played is saved and restored through SaveSystemV1's early events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using System.Xml;

public class DialogueXmlReader : MonoBehaviour {
	DialogueDisplay dialoguebox;
	TextAsset xmlfile;
	XmlNodeList nodeList;
	XmlDocument doc = new XmlDocument();
	XmlNode root;
	/// <summary>
	/// Characters whose "start" entry has already played. Later start requests for them use
	/// "starttriggered".
	/// </summary>
	List<string> triggeredList = new List<string>();
	/// <summary>
	/// Blocks overlapping runs: a call made while a dialogue is playing returns at once.
	/// </summary>
	bool dialogueRunning = false;
	/// <summary>
	/// Number of the last banter entry played. Banter cycles through banter1 to banterN.
	/// </summary>
	public int bantercount = 1;
	
	
	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable keeps a disabled reader out of saves
	/// and loads.
	/// </summary>
	void OnEnable() {
		SaveSystemV1.SaveEarly+=Save;
		SaveSystemV1.LoadEarly+=Restore;
	}
	
	void OnDisable() {
		SaveSystemV1.SaveEarly-=Save;
		SaveSystemV1.LoadEarly-=Restore;
	}
	
	void Start () {	
		dialoguebox = GetComponent<DialogueDisplay>();
	}

	/// <summary>
	/// Android reads from persistentDataPath, which is where XMLSetupSceneLoad copies the files.
	/// </summary>
	public static string PathToXmlDir {
		get {
			if (Application.platform == RuntimePlatform.Android) 
				return Application.persistentDataPath + "/XML Files/";
			
			if (Application.platform == RuntimePlatform.OSXPlayer)
				return Application.dataPath + "/Data/StreamingAssets/XML Files/";
			
			if (Application.platform == RuntimePlatform.IPhonePlayer) 
				return Application.dataPath + "/Raw/XML Files/";
			
			return Application.dataPath + "/StreamingAssets/XML Files/";
		}
	}
	
	public static string ReturnStringFromFile(string path) {
		StreamReader file = new StreamReader(path);
		
		// Editor runs read the file as plain text. Every other platform passes the contents
		// through Decrypt first.
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor){
			return file.ReadToEnd();
		}else{
			Elixis.AESEncryptor encryptor = new Elixis.AESEncryptor("YOUR_AES_KEY_HERE");
			return encryptor.Decrypt(file.ReadToEnd());
		}
	}
	
	public void SetXmlFile(string charName) {
		string playerName = GameObject.FindGameObjectWithTag("Player").name;
		string path = PathToXmlDir + Application.loadedLevelName + "/"+ charName + Application.loadedLevelName + "_" + playerName + "Control.xml";
		
		// One XmlDocument is reused for every character, and root is refreshed after each load.
		doc.RemoveAll();
		doc.Load(new StringReader(ReturnStringFromFile(path)));
		root = doc.DocumentElement;
	}

	public void Questions() {
		// Adds each ask on the box's current page unless its id is deactivated. Every ask needs an
		// id attribute.
		nodeList = root.SelectNodes("//questions/page[@id='" + dialoguebox.page.ToString() + "']/ask");
		for(int i = 0; i < nodeList.Count;i++){
			if(!dialoguebox.deactiveQuestionsContains(nodeList[i].Attributes["id"].Value)){
				Question question = new Question();
				question.SetQuestion(nodeList[i].InnerText, nodeList[i].Attributes["id"].Value);
				dialoguebox.AddQuestion(question);
			}
		}
	}
	
	public IEnumerator dialogue(string id, string charName) {
		if (dialogueRunning)
			yield break;
		
		dialogueRunning = true;
		dialoguebox.StartSpeech();
		
		// "exitconv" ends the box at once, yet an entry with that id is still looked up and spoken
		// below.
		if(id == "exitconv"){
			dialoguebox.ForceEnd();
		}
		
		if (id == "start") {
			// The first start with a character marks it and autosaves when autoSave is "true".
			// Later starts play "starttriggered", or end at once if that entry is absent.
			if(!triggeredList.Contains(charName)){
				nodeList = root.SelectNodes("//dialogueEntries/dialogue[@id='start']");
				triggeredList.Add(charName);
				if(nodeList[0].Attributes["autoSave"] != null && nodeList[0].Attributes["autoSave"].Value.ToLower() == "true")
					SaveSystemV1.Instance.AutoSaveNoYield();
			}else{
				nodeList = root.SelectNodes("//dialogueEntries/dialogue[@id='starttriggered']");
				if(nodeList == null || nodeList.Count == 0){
					dialoguebox.ForceEnd();
					dialogueRunning = false;
					yield break;
				}
			}
		} else if (id == "banter") {
			nodeList = root.SelectNodes("//dialogueEntries/dialogue[@id='banter']/dialogue");
			
			// Banter advances before playing and wraps around. With 3 entries, a count of 3 resets
			// to 1, and a count of 1 plays banter2.
			if( bantercount == nodeList.Count){ 
				bantercount = 1; 
			}else{
				bantercount++;
			}
			
			nodeList = root.SelectNodes("//dialogueEntries/dialogue[@id='banter']/dialogue[@id='banter"+bantercount.ToString()+"']");
		} else 
			nodeList = root.SelectNodes("//dialogueEntries/dialogue[@id='" + id + "']");
			
		// The chosen id must match at least one entry, and the first match is used. A missing rt
		// returns to page 1, and a missing fn becomes "none".
		if (nodeList[0].Attributes["rt"] == null)
			dialoguebox.page = 1;
		else
			dialoguebox.page = AO.parseStringToInt(nodeList[0].Attributes["rt"].Value);
	
		if(nodeList[0].Attributes["fn"] == null)
			dialoguebox.tempFunction = "none";
		else
			dialoguebox.tempFunction = nodeList[0].Attributes["fn"].Value;
			
		if(nodeList[0].Attributes["activateQ"] == null)
			dialoguebox.activateQ = "none";
		else
			dialoguebox.ActivateDeactivateQuestions(nodeList[0].Attributes["activateQ"].Value, true);
			
		if(nodeList[0].Attributes["deactivateQ"] == null)
			dialoguebox.deactivateQ = "none";
		else
			dialoguebox.ActivateDeactivateQuestions(nodeList[0].Attributes["deactivateQ"].Value, false);
		
		// Each child is one spoken line. Lines without spkChar are logged and skipped, empty lines
		// are skipped, and an aud attribute selects the voiced Speak overload.
		nodeList = nodeList[0].ChildNodes;
		for (int i = 0; i < nodeList.Count; i++) {
			Answers answer = new Answers();
			string audValue = "none";
			if(nodeList[i].Attributes["aud"] != null)
				audValue = nodeList[i].Attributes["aud"].Value;
			
			if(nodeList[i].Attributes["spkChar"] == null){
				Debug.Log("XML ERROR NEED spkChar Attribute!!!! Line: "+ nodeList[i].InnerText);
				continue;
			}
			
			answer.SetAnswers(nodeList[i].InnerText, audValue, nodeList[i].Attributes["spkChar"].Value);
			if(answer.text == string.Empty)
				continue;
			
			if(answer.audio == "none"){
				if(answer.text.Length > 0){
					yield return StartCoroutine(dialoguebox.Speak(answer.character, answer.text));
				}
			}else{
				yield return StartCoroutine(dialoguebox.Speak(answer.character, answer.text, answer.audio));
			}
		}
		
		// After an exitconv id, a fn other than exitconv or none is started as a sequence.
		// Otherwise the box ends on the page taken from rt.
		if(id == "exitconv" || dialoguebox.tempFunction == "exitconv"){
			dialoguebox.ForceEnd();
			if(dialoguebox.tempFunction != "exitconv" && dialoguebox.tempFunction != "none"){
				SequenceController.Instance.StartSequence(dialoguebox.tempFunction);
			}
		}else{
			dialoguebox.End(dialoguebox.page);
		}
		dialogueRunning = false;
	}
	
	void Save() {
		// The tag includes this object's name, so each reader keeps its own list, and Restore must
		// read the same tag.
		ES2.Save(triggeredList, SaveSystemV1.Instance.saveFile + "?tag="+name+"tiggeredList");
	}
	
	void Restore() {
		triggeredList = ES2.LoadList<string>(SaveSystemV1.Instance.saveFile + "?tag="+name+"tiggeredList");
	}
}

public class Question {
	public string text { get; private set; }
	public string id { get; private set; }

	public void SetQuestion(string q, string i) {
		text = q;
		id = i;
	}
}

public class Answers {
	public string text { get; private set; }
	public string audio { get; private set; }
	public string character { get; private set; }

	public void SetAnswers(string t, string a, string c) {
		text = t;
		audio = a;
		character = c;
	}
}
