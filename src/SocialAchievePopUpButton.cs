/*
 * Handles a share button on a pop-up. Hovering shows its background and, on the achievement
 * pop-up, freezes that pop-up's animation until the pointer leaves or releases.
 */
using UnityEngine;


public class SocialAchievePopUpButton : MonoBehaviour {
	
	private SpriteTranslator bak;
	
	void Awake()
	{
		bak = transform.Find("AchSocBak").GetComponent<SpriteTranslator>();
	}
	
	void OnInputEnter()
	{
		
		bak.enabled=true;
		if(this.transform.parent.name=="AchievementPopUp")
		{
			// Speed 0 holds the animation on its current frame; exit and up set it back to 1.
			this.transform.parent.animation["AchievementPopUp"].speed = 0;
		}
	}
	
	void OnInputExit()
	{
		bak.enabled=false;
		if(this.transform.parent.name=="AchievementPopUp")
		{
			this.transform.parent.animation["AchievementPopUp"].speed = 1;
		}
	}
	
	void OnInputUp()
	{		
		bak.enabled=false;
		if(this.transform.parent.name=="AchievementPopUp")
		{
			this.transform.parent.animation["AchievementPopUp"].speed = 1;
		}		
	}
	
	void OnInputDown()
	{
		string openText;
		// The button's own name picks which sibling title and description are joined as "title:
		// desc" for BikTwitter; other names do nothing.
		switch(name)
		{
			case "TWMFBShare":
				openText = transform.parent.Find("AchievementTitle").GetComponent<SpriteFontTranslator>().text+": "+transform.parent.Find("AchievementDesc").GetComponent<SpriteFontTranslator>().text;						
				BikTwitter.Share(openText);
				break;
			case "PopUpTwitterBut":
				openText = transform.parent.Find("PopUpTitle").GetComponent<SpriteFontTranslator>().text+": "+transform.parent.Find("PopUpDesc").GetComponent<SpriteFontTranslator>().text;						
				BikTwitter.Share(openText);
				break;			
		
		}
	}
	
			
}
