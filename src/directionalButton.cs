/*
 * Makes a label a hold-to-move button for the parent directionalMasterControl, passing its object
 * name as the direction, which must be Up, Down, Right or Left. On mobile, entering starts the
 * move; on the default platform, pressing does. Exiting or releasing schedules the stop, and the
 * label is white while hovered, red otherwise.
 */
using UnityEngine;

public class directionalButton : MonoBehaviour {
	
	private Color32 regularColor;
	private Color32 hoverColor;
	private SpriteFontTranslator spFont;
	
	private directionalMasterControl masterCon;
	
	void Start () 
	{
		regularColor = Color.red;
		hoverColor = Color.white;
		spFont = GetComponent<SpriteFontTranslator>();
		spFont.color = regularColor;
		
		masterCon = transform.parent.GetComponent<directionalMasterControl>();
	}
	
	void OnInputEnter()
	{
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile){
			masterCon.pushButton(name);
		}
		
		
		
		spFont.color = hoverColor;
	}
	
	void OnInputExit()
	{
		spFont.color = regularColor;
		
		masterCon.stopButtonPush();
	}
	
	void OnInputDown(){
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default){
			masterCon.pushButton(name);
		}
	}
	
	void OnInputUp(){
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile){
			spFont.color = regularColor;
		}
		masterCon.stopButtonPush();
	}
}
