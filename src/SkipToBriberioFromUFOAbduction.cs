/*
 * Controls a blinking skip label that loads the level named in scene. Hovering stops the blink and
 * shows the label in orange; leaving restores grey and restarts the blink unless it was already
 * clicked. The first click sets triggered, hides the label, marks the TentsTrigger abduction as
 * ended, fades to black and fades the music to silence over 7 s. blink ends the Blink loop, and
 * triggered guards the click from running twice.
 */
using UnityEngine;
using System.Collections;

public class SkipToBriberioFromUFOAbduction : MonoBehaviour 
{
	exSpriteFont spFont;
	Color32 regularColor;
	Color32 hoverColor;
	
	public string scene;
	public bool blink;
	GameObject maintheme;
	bool triggered;
	
	void Start () 
	{
		maintheme = GameObject.Find("Background Music");
		spFont = GetComponent<exSpriteFont>();
		
		regularColor = new Color32((byte)152,(byte)152,(byte)152, (byte)255);
		hoverColor = new Color32((byte)244,(byte)106,(byte)3, (byte)255);
		
		spFont.enabled = true;
		gameObject.GetComponent<BoxCollider>().enabled = true;
		
		blink = true;
		StartCoroutine(Blink());
		
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}
	
	private void OnInputEnter()
	{	
		blink = false;
		spFont.enabled = true;
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
	}
	
	private void OnInputExit()
	{
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;	
		
		// A click leaves triggered set, so after that leaving the label no longer restarts the
		// blink.
		if(!triggered)
		{
			blink = true;
			StartCoroutine(Blink());
		}
	}
	
	private IEnumerator OnInputDown() 
	{
		blink = false;
		spFont.enabled = false;
		
		if(!triggered)
		{
			triggered = true;
			GameObject.Find("TentsTrigger").GetComponent<abduction>().endTrigger = true;
			AO.Instance.FadeOut(3.0f);
			
			object[] parms = new object[]{
					"volume",0.0f,
					"time",7.0f
			};
			iTween.AudioTo(maintheme,iTween.Hash(parms));
			// Waits for the FadeOut clip's length on the FadeOutToBlack object plus 4 s before
			// loading.
			yield return new WaitForSeconds((GameObject.Find("FadeOutToBlack").animation["FadeOut"].length)+4);
			AO.LoadNewLevel(scene);
		}
	}
	
	private void OnInputUp() 
	{
	}	
	
	private IEnumerator Blink()
	{
		while(blink)
		{
			yield return AO.Instance.WaitExact(2.0f);
			
			spFont.enabled = false;
			
			yield return AO.Instance.WaitExact(0.4f);
			
			spFont.enabled = true;
		}
		
		// After a click, the label ends hidden even if the last loop pass re-enabled it.
		if(triggered)
		{
			spFont.enabled = false;
		}
	}
}
