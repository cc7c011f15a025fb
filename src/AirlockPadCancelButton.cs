/*
 * A red text button that closes the airlock pad: a press beeps and runs the pad's Toggle(false),
 * which resets its digit count; hovering turns the text white and leaving turns it red again.
 */
using UnityEngine;

public class AirlockPadCancelButton : MonoBehaviour {

	private exSpriteFont spFont;
	
	private Color32 regularColor;
	private Color32 hoverColor;

	// Use this for initialization
	void Start () {
		spFont=GetComponent<exSpriteFont>();
		regularColor=new Color32(255,0,0,255);
		hoverColor=new Color32(255,255,255,255);
	}
	
	void OnInputDown(){
		AO.PlayAudioClip("UFO/audio/computerBeeps1",0.1f);
		StartCoroutine(GameObject.Find("AirlockPADCloseUp").GetComponent<AirlockPad>().Toggle(false));
	}
	
	void OnInputUp(){
		
	}
	
	void OnInputEnter(){
		spFont.topColor=hoverColor;
		spFont.botColor=hoverColor;
	}
	
	void OnInputExit(){
		spFont.topColor=regularColor;
		spFont.botColor=regularColor;
	}

}
