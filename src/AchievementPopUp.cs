/*
 * Shows an achievement pop-up. SetAchievement fills the title, the wrapped description and the
 * icon sprite, then plays a loaded sound and the object's animation. Start caches the child
 * components by name. A coroutine waits until the adventure framework has loaded before hiding the
 * Twitter button in demo mode.
 */
using UnityEngine;
using System.Collections;

public class AchievementPopUp : MonoBehaviour {

	private exSpriteFont description;
	private Ex2dWrapText descWrap;
	private exSpriteFont title;
	private SpriteTranslator icon;
	private AudioSource aud;
	
	// Use this for initialization
	void Start () {
		description = transform.Find("PopUpDesc").gameObject.GetComponent<exSpriteFont>();
		descWrap = transform.Find("PopUpDesc").gameObject.GetComponent<Ex2dWrapText>();
		title = transform.Find("PopUpTitle").gameObject.GetComponent<exSpriteFont>();
		icon = transform.Find("PopUpicon").gameObject.GetComponent<SpriteTranslator>();
		aud = GetComponent<AudioSource>();
		StartCoroutine(disableForDemo());
	}
	
	IEnumerator disableForDemo()
	{
		while(!LoadAdventureFramework.adventureFrameWorkLoaded)
		{
			yield return null;
		}
		if(GlobalVariablesHolder.demoMode)
		{
			AO.TurnOffSpriteAndCollider("PopUpTwitterBut");
		}
	}
	
	public void SetAchievement(string d, string t, string i)
	{
		description.text = descWrap.WrapText(d);
		title.text = t;
		// The icon string is looked up as a sprite name, and that index is selected.
		int index = icon.GetSpriteIndex(i);
		icon.SetSprite(index);
		AudioClip test = Resources.Load("Sounds/achievement2") as AudioClip;
		aud.clip = test;
		aud.Play();
		animation.Play();
	}
}
