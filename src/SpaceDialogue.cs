/*
 * Runs the in-space conversation panel from a per-level XML file. Speak shows each speak line of a
 * dialogue id with the speaker's name and portrait, then plays its audio clip or waits a time
 * scaled to the text length. Afterward, speakEnd hides the panel, may retire that dialogue's
 * question, and builds question buttons for the page named by the dialogue's rt attribute. Each
 * button sends its id back into Speak, so play alternates between dialogue and question pages
 * until a page of 0 is reached.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

//Question class 
//its a class that saves away the questions and the question id that goes with it
// we want the id becuase we want to be able to skip aksed questions if wanted
public class SpaceQuestion
{
    public string text;
    public string id;
    public void SetQuestion(string q, string i)
    {
        text = q;
        id = i;
    }


}
//Answers class 
//its a class that saves away the answers, audio clip, and character
public class SpaceAnswers
{
    public string text;
    public string audio;
    public int character;

    public void SetAnswers(string t, string a, int c)
    {
        text = t;
        audio = a;
        character = c;
    }
}




public class SpaceDialogue : MonoBehaviour
{
    private XmlDocument doc = new XmlDocument();
    /// <summary>
    /// Question ids to leave out whenever a page is built; entries can repeat.
    /// </summary>
    public List<String> deactiveQuestions = new List<String>();
    
    private XmlNodeList nodeList;
    private XmlNode root;
    private String[] portraitname;
    private String[] characterName;
    /// <summary>
    /// Question page to show after the current dialogue; "0" means none.
    /// </summary>
    private string page = "1";

    private exSpriteFont speakingtextarea;
    private exSprite sp;
    private exSpriteFont charName;
    private GameObject questionBak;
    private Camera pointerCam;
    private List<Question> askquestions = new List<Question>();
    /// <summary>
    /// Set by cancelspeak; it is checked after each line's wait, then reset.
    /// </summary>
    private bool cancelwait = false;

	private static SpaceDialogue instance = null;
    public GameObject questionPrefab;
    public float questionSizeY;

    public static SpaceDialogue Instance
    {
        get { return instance; }
    }

    void OnDisable()
    {
        instance = null;
    }
 
    void Awake()
    {
        instance = this;
   
        speakingtextarea = transform.Find("SpeakingText").GetComponent<exSpriteFont>();
        sp = transform.Find("BigHeadBox").GetComponent<exSprite>();
        charName = transform.Find("CharacterName").GetComponent<exSpriteFont>();
        questionBak = transform.Find("Questions").gameObject;
        pointerCam = GameObject.Find("Pointer").camera;
        SetupXML();
    }
    void SetupXML()
    {
    
        Debug.Log(Application.loadedLevelName);
        // Reads PathToXmlDir + level + "/" + level + "SpaceDialogue", so each scene needs its own
        // dialogue file.
        string text = DialogueXmlReader.ReturnStringFromFile(DialogueXmlReader.PathToXmlDir
                                                                + Application.loadedLevelName + "/" 
                                                                + Application.loadedLevelName 
                                                                + "SpaceDialogue");

        // With no resolver, external entities and DTDs referenced by the file are not fetched.
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(text));
        root = doc.DocumentElement;

        XmlNode node = root.SelectSingleNode("//setup/characters");
        int count = 0;
        count = node.ChildNodes.Count;
        // The arrays are sized by all child nodes, so slots for children that are not char
        // elements, such as comments, stay null.
        portraitname = new string[count];
        characterName = new string[count];
        for (int i = 0; i < count; i++)
        {
            if (node.ChildNodes[i].LocalName == "char")
            {
                characterName[i] = node.ChildNodes[i].Attributes["name"].Value;
                portraitname[i] = characterName[i].ToString().ToLower() + "Big";


            }
        }
    }


    /// <summary>
    /// Shows the name as given, then selects the atlas sprite named by the name with spaces
    /// removed, lowercased, plus "Big": "Station Chief" selects "stationchiefBig".
    /// </summary>
    void portrait(String port)
    {
            charName.text = port;
	        port = port.Replace(" ", string.Empty);

            sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName(port.ToLower() + "Big"), false);



    }


    //cancel speaking
    void cancelspeak()
    {
        Debug.Log("cancelspeak");
        cancelwait = true;
        // Speak reads the local flag; AO's own cancelWait flag is set as well.
        AO.Instance.cancelWait = true;
    }
	//speaking start, sets up the look for the menu
    void speakStart(string id)

    {

        speakingtextarea.collider.enabled = true;
        sp.collider.enabled = true;
        sp.enabled = true;
        charName.enabled = true;


        //get page selction for question

        XmlNode tmpnode = root.SelectSingleNode("//dialogue[@id='" + id + "']");
        // Throws if no dialogue has this id or it lacks rt; both "exit" and "0" end the exchange
        // without questions.
        string tocheck = tmpnode.Attributes["rt"].Value;
        if (tocheck == "exit" || tocheck == "0")
        { page = "0"; }
        else
        { page = tocheck; }


        //the list of nodes/text to speak
        nodeList = root.SelectNodes("//dialogue[@id='" + id + "']/speak");
    }

    void speakEnd(string id)
    {
        sp.collider.enabled = false;
        sp.enabled = false;
        charName.enabled = false;
        speakingtextarea.text = String.Empty;
        speakingtextarea.collider.enabled = false;
       
        askquestions.Clear();



        // When no dialogue matches the id, as can happen for exit, nothing is retired. Page still
        // holds the value from the last speakStart, so that page's questions are rebuilt unless it
        // was "0".
        XmlNode node = root.SelectSingleNode("//dialogue[@id='" + id + "']");
        if (node != null && node.Attributes["deactivateQuestion"] != null)
        {
            string tocheck = node.Attributes["deactivateQuestion"].Value.ToLower();
            // Both "yes" and "false" retire the question whose id equals this dialogue's id, so it
            // is not offered again.
            if (tocheck == "yes" || tocheck == "false")
            {
                DeactivateQuestion(node.Attributes["id"].Value);
            }
        }

        if (page != "0")
        {
            QuestionBuilder();
        }
    }

    public void SpeakNoYield(string id)
    {
        StartCoroutine(Speak(id));
    }

    public IEnumerator Speak(string id)
    {

         // An exit id skips speaking entirely and goes straight to cleanup.
         if (id.ToLower() == "exit")
         {
			 speakEnd(id);
             yield break;
         }


        speakStart(id);
        // Iterates through the nodes returned in nodeList
        int i = 0;

        while (i < nodeList.Count)
        {
            speakingtextarea.text = speakingtextarea.gameObject.GetComponent<Ex2dWrapText>().WrapText(nodeList[i].InnerText);
            //do the portrait

            //get the speaker from the node
            this.portrait(nodeList[i].Attributes["char"].Value);

            //sound
            bool hasAudio = false;

            // Every speak node needs char and aud attributes; an aud of "none", in any letter
            // case, means silent.
            if (nodeList[i].Attributes["aud"].Value.ToLower() != "none")
            {
                string audioclipname = nodeList[i].Attributes["aud"].Value;

                // Resources.Load returns null for a missing clip, which then falls back to the
                // timed wait.
                if (Resources.Load(Application.loadedLevelName + "/audio/" + audioclipname))
                {
                    // plays the clip!
                    hasAudio = true;
                    audio.clip = Resources.Load(Application.loadedLevelName + "/audio/" + audioclipname) as AudioClip;
                    audio.Play();

                    // Holds the line for the clip length plus half a second.
                    yield return StartCoroutine(AO.Instance.WaitExact(audio.clip.length + 0.5f));

                    audio.Stop();
                }
                else
                {
                    hasAudio = false;
                }

            }


            // Example: a 40-character line with a textTimer of 0.05 stays up 2 seconds.
            if (hasAudio == false)
            {

                //wait - aka display text for a certain amount of time
                yield return StartCoroutine(
                    AO.Instance.Wait(nodeList[i].InnerText.Length * menuSystemVer2.textTimer));

            }

            // Cancel takes effect only after the current line's wait; the remaining lines are
            // skipped, but speakEnd still runs.
            if (cancelwait)
            {
                cancelwait = false;
                break;
            }

            i++;
        }

        speakEnd(id);
    }

    void BuildQuestionsList()
    {

        nodeList = root.SelectNodes("//questions/page[@id='" + page + "']/ask");

        for (int i = 0; i < nodeList.Count; i++)
        {
            if (!deactiveQuestions.Contains(nodeList[i].Attributes["id"].Value))
            {
                //get the questions 
                Question spq = new Question();
                spq.SetQuestion(nodeList[i].InnerText, nodeList[i].Attributes["id"].Value);
                // Appends to askquestions, which only speakEnd clears, so calling QuestionBuilder
                // twice without it duplicates the buttons.
                askquestions.Add(spq);
            }
        }


    }

    //builds question to be dispalyed to talk to target
    public void QuestionBuilder()
    {
        BuildQuestionsList();

        questionSizeY = 0f;
        GameObject question;
        int nextQPosY = 0;

        for (int i = 0; i < askquestions.Count; i++)
        {
            // creates a clickable prefabe
            question = Instantiate(questionPrefab, Vector3.zero, transform.rotation) as GameObject;
            question.transform.parent = questionBak.transform;
		    // Buttons stack downward 15 units apart from y 39, so the third lands at 39 − 30 = 9.
		    question.transform.localPosition = new Vector3(0,39-nextQPosY,-4);
            nextQPosY += 15;
            // The backdrop height grows by 2.5 times each button's collider height.
            questionSizeY += question.GetComponent<BoxCollider>().size.y * 2.5f;
            question.GetComponent<exSpriteFont>().renderCamera = pointerCam;

            question.GetComponent<exSpriteFont>().text = askquestions[i].text;

            // The id and the back reference let the button call Speak on this component when
            // clicked.
            question.GetComponent<SpaceQuestionInput>().id =  askquestions[i].id;
            question.GetComponent<SpaceQuestionInput>().linkToSpaceDialogueScript = this;

        }
        exSpriteBorder bak =  transform.Find("Questions/QuestionsBak").GetComponent<exSpriteBorder>();
        bak.height = questionSizeY ;
        // The backdrop is enabled even when the page has no questions, at height 0.
        bak.enabled = true;

    }

    public void DeactivateQuestion(string id)
    {
        // Adds without checking, so an id can appear more than once.
        deactiveQuestions.Add(id);
    }

    public void ActivateQuestion(string id)
    {
        // Remove drops only the first occurrence, so an id added twice stays deactivated after one
        // call.
        if (deactiveQuestions.Contains(id))
        deactiveQuestions.Remove(id);
    }

    /// <summary>
    /// Plays a single line for a given speaker with the same audio-or-timed wait as Speak, then
    /// hides the panel. It does not touch page, questions or deactivated ids, and it only resets
    /// cancelwait.
    /// </summary>
    public IEnumerator SpeakSequenceNoQuestions(string character, string text, string aud)
    {
        speakingtextarea.collider.enabled = true;
        sp.collider.enabled = true;
        sp.enabled = true;
        charName.enabled = true;

            speakingtextarea.text = speakingtextarea.gameObject.GetComponent<Ex2dWrapText>().WrapText(text);
            //do the portrait

            //get the speaker from the node
            this.portrait(character);

            //sound
            bool hasAudio = false;

            if (Resources.Load(Application.loadedLevelName + "/audio/" + aud))
            {
                // plays the clip!
                hasAudio = true;
                audio.clip = Resources.Load(Application.loadedLevelName + "/audio/" + aud) as AudioClip;
                audio.Play();

                yield return StartCoroutine(AO.Instance.WaitExact(audio.clip.length + 0.5f));

                audio.Stop();
            }
            else
            {
                hasAudio = false;
            }

        if (hasAudio == false)
            {

                //wait - aka display text for a certain amount of time
                yield return StartCoroutine(
                    AO.Instance.Wait(text.Length * menuSystemVer2.textTimer));

            }

            if (cancelwait)
            {
                cancelwait = false;

            }

            sp.collider.enabled  = false;
            sp.enabled = false;
            charName.enabled = false;
            speakingtextarea.text = String.Empty;
            speakingtextarea.collider.enabled = false;
        
        
        
   	 }




}
