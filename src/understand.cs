/*
 * Handles both answer labels, Iunderstand and Idonotunderstand, which share this script and branch
 * on the object's name. Hovering switches the label's top and bottom colours between orange and
 * blue. A click starts the matching AbductionroomFunctions coroutine, hides this label's sprite
 * font, and disables the other label's SpriteFontTranslator.
 */
using UnityEngine;
using System.Collections;

public class understand : MonoBehaviour 
{
	exSpriteFont spFont;

	Color32 regularColor;

	Color32 hoverColor;
	
	
	void Start () 
	{
		spFont = GetComponent<exSpriteFont>();
		
		regularColor = new Color32((byte)225,(byte)98,(byte)3, (byte)255);
		hoverColor = new Color32((byte)0,(byte)9,(byte)255, (byte)255);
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
	
	private IEnumerator OnInputDown() 
	{
			// Any name other than Idonotunderstand takes the understand branch.
			if(name=="Idonotunderstand")
			{
				// The dialogue coroutine runs on this component, so it plays alongside the beam
				// and flashes below.
				StartCoroutine(AO.controlcenter.GetComponent<AbductionroomFunctions>().alienspeak1());
				spFont.enabled=false;
				GameObject.Find("Iunderstand").GetComponent<SpriteFontTranslator>().enabled=false;
				GameObject.Find("beamorange").GetComponent<ParticleSystem>().Play();
				// Two playsoundagain messages, 2 s apart, replay the distortion and light-on sound
				// while the beam restarts.
				GameObject.Find("flashlight_light").SendMessage("playsoundagain");
				yield return new WaitForSeconds(2.0f);
				GameObject.Find("flashlight_light").SendMessage("playsoundagain");
			}			
			else//iunderstand
			{
				StartCoroutine(AO.controlcenter.GetComponent<AbductionroomFunctions>().alienspeak2());
				spFont.enabled=false;
				GameObject.Find("Idonotunderstand").GetComponent<SpriteFontTranslator>().enabled=false;
			}
			
	}
	
	private void OnInputUp() 
	{
		
	}
}
