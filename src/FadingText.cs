using UnityEngine;
using System.Collections;

public class FadingText : MonoBehaviour {
	
	private bool enableFadingTextDisplay = false;
	public bool overRide = false;

	// Use this for initialization
	void Start () {
	}
	
	public void StartFadingText (string text, float time, float fadetime, TextButtonBase.HorzAlignment horzAlign,
			TextButtonBase.VertAlignment vertAlign, float Xpadding, float zPadding)
	{
		StartCoroutine(FadingTextYield(text, time, fadetime, horzAlign, vertAlign, Xpadding, zPadding));
	}
	
	public IEnumerator FadingTextYield (string text, float time, float fadetime, TextButtonBase.HorzAlignment horzAlign,
			TextButtonBase.VertAlignment vertAlign, float xPadding, float zPadding) {
		
		
		TextButtonBase alignObj = this.GetComponent<TextButtonBase>();
		SpriteFontTranslator spriteFont = this.GetComponent<SpriteFontTranslator>();
		// first black out text, but clear string
		spriteFont.color = new Color(
				spriteFont.color.r, 
				spriteFont.color.g, 
				spriteFont.color.b, 
				0f);
		
		yield return null;
		
		// set the text
		spriteFont.text = text;
	
		// Waits a frame after setting the text so the font has laid it out before Align measures
		// it.
		yield return null;
		
		// call alignment with stored data
	    alignObj.XPadding = xPadding;
		alignObj.ZPadding = zPadding;
		alignObj.horizontalAlign = horzAlign;
		alignObj.verticalAlign = vertAlign;
		alignObj.Align();
		
		yield return null;
			
		// fade in
		spriteFont.FadeInText(1f, fadetime);
		// The total on screen is fadetime + time + fadetime, then 0.5 s more before the text is
		// cleared. Example: 1, 3, 1 gives 5.5 s.
		yield return new WaitForSeconds(fadetime);
		
		// wait
		
		yield return new WaitForSeconds(time);

		
		// fade out
		
		spriteFont.FadeOutText(fadetime);
		yield return new WaitForSeconds(fadetime + 0.5f);
		
		// clear text, disable component
		spriteFont.text = string.Empty;
		// Leaves the component off; the other overload, or anything that shows it again, has to
		// turn it back on.
		spriteFont.enabled = false;
		
	}
	
	/// <summary>
	/// Another way to run it: sets the text, turns the component on, and plays the default
	/// animation.
	/// </summary>
	public void StartFadingText(string text) {
		//first change and enable the object
		this.GetComponent<exSpriteFont>().text = text;
		this.GetComponent<exSpriteFont>().enabled = true;
		
		//then do the animation in the inspector
		this.animation.Play();
	}
}
