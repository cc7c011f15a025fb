/*
 * At startup, hands each listed question name to the shared dialogue box's DeactivateQuestion,
 * then releases the array.
 */
using UnityEngine;

public class DefaultDialogueOptions : MonoBehaviour {
	
	public string[] deactivateQuestions;
	
	// Use this for initialization
	void Start () {
		int index = 0;
		for(index = 0; index < deactivateQuestions.Length; index++)
		{
			AO.dialoguebox.DeactivateQuestion(deactivateQuestions[index]);
		}
		deactivateQuestions = null;
	}
	
}
