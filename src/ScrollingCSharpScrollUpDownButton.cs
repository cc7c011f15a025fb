/*
 * Makes a text label work as a hold-to-scroll button for a ScrollingCSharp list. A press scrolls
 * by 10 once. A coroutine then scrolls by 5 every frame until release, pointer exit or the main
 * menu closing. Hover switches the label between grey and white. On mobile, the collider, label
 * and fade sprite are disabled.
 */
using UnityEngine;
using System.Collections;

public class ScrollingCSharpScrollUpDownButton : MonoBehaviour {
	
	public ScrollingCSharp scrollScript;
	public bool scrollUp=true;
	private Color32 regularColor;
	private Color32 hoverColor;
	private SpriteFontTranslator spFont;
	// Use this for initialization
	void Start () {
	 	regularColor = new Color32 (147,147,147,255);
		hoverColor = new Color32 (255,255,255,255);
		spFont = GetComponent<SpriteFontTranslator>();
		spFont.color = regularColor;		
		if(scrollScript == null)
		{
			// When no script is assigned, falls back to the ScrollingCSharp on the grandparent.
			scrollScript = transform.parent.parent.GetComponent<ScrollingCSharp>();
		}	
		startColSize = GetComponent<BoxCollider>().size;
		
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			collider.enabled = false;
			spFont.enabled = false;
			spFont.transform.parent.Find("ScrollingMenuBtsFade").GetComponent<SpriteTranslator>().enabled = false;
		}
	}
	private void OnInputEnter()
	{
		spFont.color = hoverColor;
	}
	
	private void OnInputExit()
	{
		spFont.color = regularColor;
		isPushing = false;
	}
	
	private void OnInputDown()
	{
		Scroll(10);
		// While pressed, the collider grows to 1000 by 1000 by 100, so a pointer drifting off the
		// label is still inside it. OnInputUp restores the size saved in Start.
		GetComponent<BoxCollider>().size  = new Vector3(1000,1000,100);
		StartCoroutine(waitForScroll());
	}
	
	private void OnInputUp()
	{
		isPushing = false;
		GetComponent<BoxCollider>().size  = startColSize;

	}
	
	private void Scroll(float sp)
	{
		// scrollUp set calls ScrollDown; cleared calls ScrollUp.
		if(scrollUp)
		{
			scrollScript.ScrollDown(sp);
		}
		else
		{
			scrollScript.ScrollUp(sp);
		}
	}
	
	private Vector3 startColSize;
	bool isPushing;
	private IEnumerator waitForScroll()
	{
		isPushing = true;
		// Either OnInputUp or OnInputExit clears isPushing, which ends this loop.
		while(isPushing && MainMenuEx2d.Instance.menuOn)
		{
			Scroll(5);
			yield return null;
		}
	}
}
