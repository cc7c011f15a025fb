/*
 * Adjust sets this border's height to the DialogueBox's questionSizeY, and Start must have found
 * that box first.
 */
using UnityEngine;

public class QuestionBakResize : MonoBehaviour {

	private DialogueDisplay dialogueBox;
	
	
	// Use this for initialization
	void Start () {
		dialogueBox = GameObject.Find("DialogueBox").GetComponent<DialogueDisplay>();
	}
	
	public void Adjust(){
		GetComponent<exSpriteBorder>().height = dialogueBox.questionSizeY;
	}
}
