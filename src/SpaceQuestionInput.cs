/*
 * One clickable question row. It highlights on hover or press; on press it plays a select sound,
 * asks the SpaceDialogue to speak the linked id, hides the backdrop and destroys every question
 * row, including itself.
 */
using UnityEngine;

public class SpaceQuestionInput : MonoBehaviour
{
    public exSpriteFont spFont;
	public Color32 regularColor;
	public Color32 hoverColor;

    public SpaceDialogue linkToSpaceDialogueScript;
    public string id;


	private void Start()
	{
		spFont = GetComponent<exSpriteFont>();

		// Colors are overwritten here, replacing any values set in the inspector.
		regularColor = new Color32(255,255,255,255);
		hoverColor = new Color32(237,103,3,255);
	}

	private void OnInputDown()
	{
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;

        AudioClip clip = Resources.Load("Sounds/DialogueSelect") as AudioClip;
        AudioSource.PlayClipAtPoint(clip,Vector3.zero, 0.2f);

        // The coroutine runs on the dialogue component, so destroying this row afterwards does not
        // stop it.
        linkToSpaceDialogueScript.StartCoroutine(linkToSpaceDialogueScript.Speak(id));

        transform.parent.transform.Find("QuestionsBak").GetComponent<exSpriteBorder>().enabled = false;
		// destroys other quesitons
		linkToSpaceDialogueScript.transform.Find("Questions").BroadcastMessage("DestroyQuestion");
	}

	private void OnInputUp()
	{
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}

	private void OnInputEnter()
	{
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
	}
	private void OnInputExit()
	{
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}


	private void DestroyQuestion()
	{
		Destroy(gameObject);
	}
}
