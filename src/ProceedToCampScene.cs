/*
 * Controls a Skip label on the Skip object. 18 s after start, the label begins blinking and the
 * cursor switches to pointer mode. Hovering turns the label white and leaving restores grey.
 * Clicking stops the blink, hides the label, disables the collider, fades screen and music over 7
 * s, and loads CampScene after 8 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProceedToCampScene : MonoBehaviour 
{
	public exSpriteFont spFont;
	public Color32 regularColor;
	public Color32 hoverColor;
	public bool triggered;
	
	void Start()
	{
		spFont = GameObject.Find("Skip").GetComponent<exSpriteFont>();
		regularColor = new Color32((byte)152,(byte)152,(byte)152, (byte)255);
		hoverColor = new Color32((byte)255,(byte)255,(byte)255, (byte)255);
		
		StartCoroutine(StartScene());
	}
	
	private IEnumerator StartScene()
	{
		yield return new WaitForSeconds(18);
		StartCoroutine(Blink());
		AO.MouseWaitIcon(false);
		AO.cursor.CursorPointerMode(true);
	}
	
	/// <summary>
	/// Each cycle shows the label for 3 s, then toggles it off, on, off, on, off at 0.4 s steps;
	/// triggered is checked only at the top of a cycle.
	/// </summary>
	private IEnumerator Blink()
	{
		triggered = true;
		
		while(triggered)
		{
			spFont.enabled = true;
			
			yield return new WaitForSeconds(3);
			
			spFont.enabled = false;
			
			yield return new WaitForSeconds(0.4f);
			
			spFont.enabled = true;
			
			yield return new WaitForSeconds(0.4f);
			
			spFont.enabled = false;
			
			yield return new WaitForSeconds(0.4f);
			
			spFont.enabled = true;
			
			yield return new WaitForSeconds(0.4f);
			
			spFont.enabled = false;
		}
	}
	
	private void OnInputDown()
	{
		AO.MouseWaitIcon(true);
		AO.Instance.FadeOut(7);
		triggered = false;
		spFont.enabled = false;
		// Disabling the collider keeps a second click from starting another fade and load.
		collider.enabled = false;
		StartCoroutine(DelayLoadCampSCene());
		AO.Instance.FadeOutBackgroundMusic(7);
	}
	
	private IEnumerator DelayLoadCampSCene()
	{
		// The 8 s wait is longer than the 7 s fades started on click.
		yield return new WaitForSeconds(8);
		AO.LoadNewLevel("CampScene");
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
}
