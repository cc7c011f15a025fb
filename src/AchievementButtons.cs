/*
 * Drives the achievement menu's text buttons. A press dispatches on the GameObject's name to close
 * the menu, clear achievements or scroll the clipped list. Input events swap the sprite font
 * between the hover and regular colours. Scrolling runs as a per-frame coroutine that lasts only
 * while the holdingDown flag set on press stays true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementButtons : MonoBehaviour {
	
	private Color32 regularColor;
	private Color32 hoverColor;
	private exSpriteFont spFont;
	private DisplayAchievements achievements;
	private ScrollingCSharp scrollingScript;
	bool holdingDown;
	
	// Use this for initialization
	void Start () {
		achievements = GameObject.Find("AchievementsMenu").GetComponent<DisplayAchievements>();
		regularColor = new Color32(255, 255, 255,255);
		hoverColor = new Color32(237, 103, 3,255);
		scrollingScript= GameObject.Find("achievementsClipping").GetComponent<ScrollingCSharp>();
		spFont = this.GetComponent<exSpriteFont>();
	}
	
	/// <summary>
	/// Unrecognised names fall through to the default case and do nothing.
	/// </summary>
	void DoStuff()
	{
		switch (this.name)
		{
		case  "Close" :
			achievements.ToggleDisplayAchievements(false);
			break;
		
		case "Down":
			StartCoroutine(Scrolling(6f));			
			break;
		
		case "Up":
			StartCoroutine(Scrolling(-6f));			
			break;
			
		case "ClearAchievements":
			Achievements.Instance.ClearAchievements();
			break;
		
		default:
			break;
		}
	}
	
	/// <summary>
	/// The loop ends on the first frame after OnInputUp or OnInputExit clears holdingDown. Down
	/// passes 6 and Up passes -6 to ScrollUp.
	/// </summary>
	IEnumerator Scrolling(float sp)
	{
		while (holdingDown){
			scrollingScript.ScrollUp(sp);
			yield return null;
		}
	}
	
	void OnInputDown() {
		holdingDown = true;
		DoStuff();
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
	}
	
	void OnInputUp() {
		holdingDown = false;
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}
	
	void OnInputEnter() {
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
	}
	
	void OnInputExit() {
		holdingDown = false;
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}
}
