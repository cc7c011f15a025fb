/*
 * A power button whose sprite x scale stores its state: 1 is on and -1 is off. Each toggle updates
 * the master's list of active units and recolours the matching power line. Button5 and Button6
 * also set or clear the two emergency flags.
 */
using UnityEngine;
using ES2Internal;

public class bossrmpwrButton : MonoBehaviour
{
	SpriteTranslator sp;
	Transform powerline;
	SpriteTranslator powerlineSp;
	private bossrmpwrMasterControl masterControl;

	private void Start()
	{
		sp=GetComponent<SpriteTranslator>();
		masterControl=transform.parent.parent.GetComponent<bossrmpwrMasterControl>();
		// The power line is found from the button name, so Button3 pairs with Power/PowerLine3
		// under the grandparent.
		string powernum = name.Replace("Button",string.Empty);
		powerline=transform.parent.parent.Find("Power/PowerLine"+powernum);
		powerlineSp=powerline.GetComponent<SpriteTranslator>();

	}
	private void OnInputDown()
	{
		if (sp.scale.x==1)
		{
			TurnOff();
AO.PlayAudioClip("Sounds/SETCityTwo/PwrButtonOff");
		}else
		{
			TurnOn();
			AO.PlayAudioClip("Sounds/SETCityTwo/PwrButtonOn");
		}
	}
	public void TurnOn()
	{
		sp.scale = new Vector2(1,1);
		masterControl.AddActivePowerUnit(name);
		powerlineSp.spriteColor = Color.red;
		switch (name)
		{
		case "Button5":
			masterControl.emgpwr1Active=true;
			break;
		case "Button6":
			masterControl.emgpwr2Active=true;
			break;
		}
	}
	public void TurnOff()
	{
		sp.scale = new Vector2(-1,1);
		masterControl.RemoveActivePowerUnit(name);
		powerlineSp.spriteColor = Color.white;
		switch (name)
		{
		case "Button5":
			masterControl.emgpwr1Active=false;
			break;
		case "Button6":
			masterControl.emgpwr2Active=false;
			break;
		}
		// Only turning a button off asks the master whether emergency power must step in.
		masterControl.CheckIfNeedEmergencyPwr();
	}
}
