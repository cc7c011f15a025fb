using UnityEngine;

/// <summary>
/// One clickable answer choice, made by DialogueDisplay.QuestionBuilder, which also fills in id,
/// link and charName.
/// </summary>
public class DialogueQuestionText : MonoBehaviour {
	
	public exSpriteFont spFont;
	public Color32 regularColor;
	public Color32 hoverColor;
	public GameObject link;
	public string id;
	public string charName;
	
	// Use this for initialization
	void Start () {
		spFont = GetComponent<exSpriteFont>();
		regularColor = new Color32( 255, 255, 255, 255);
		hoverColor = new Color32(237, 103, 3, 255);
	}//Start
	
	//--------
	//Function that activates when the question is clicked
	void OnInputDown ()
	{
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
		SoundEffects.PlayClickSound();

		// The dialogue runs on AO, because this object and all the other choices are destroyed
		// straight after.
		AO.Instance.StartCoroutine(AO.dialoguebox.GetComponent<DialogueXmlReader>().dialogue(id, charName));
		// Uses the broadcast without DontRequireReceiver, so every child of the parent is expected
		// to handle DestroyQuestion.
		transform.parent.BroadcastMessage("DestroyQuestion");
		transform.parent.transform.Find("QuestionsBak").GetComponent<exSpriteBorder>().enabled = false;
	}//OnInputDown
	
	//-------
	//Function that activates when the cursor is still touching the sprite
	void OnInputStay()
	{
		// Sets the hover color again every frame while the pointer stays over the choice, so it
		// turns back after OnInputUp.
		OnInputEnter();
	}
	
	//-------
	//Function that activates when the input mouse or finger is up
	void OnInputUp ()
	{
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}
	
	//--------
	//Activates when the input mouse or finger begins over the button
	void OnInputEnter ()
	{
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
	}
	
	//--------
	//Activates when the input mouse or finger no longer over the button
	void OnInputExit ()
	{
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}
	
	//------
	//function used to destroy itself after the question that hold it has finished
	void DestroyQuestion()
	{
		Destroy(gameObject);
	}
	
}//DialogueQuestionText
