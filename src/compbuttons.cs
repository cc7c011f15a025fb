/*
 * Ship computer button. On start it finds the nav object, the planet display and this button's
 * sprite index, and labels nav buttons with their name. On press, unless input is waiting, it runs
 * the computer's transition first. It then either shows this button's planet sprite or sends a
 * message named after the object.
 */
using UnityEngine;
using System.Collections;

public class compbuttons : MonoBehaviour {

	GameObject nav;
	SpriteTranslator sp;
	
	int index;
	
	
	public string buttonName;
	
	ComputerSystem computersystem;
	
	// Use this for initialization
	void Start () {
		
		nav = GameObject.Find("NavBak");
		sp = GameObject.Find("PlanetDisplay").GetComponent<SpriteTranslator>();
		// The sprite index is looked up by buttonName, so the name must match a sprite on
		// PlanetDisplay.
		index = sp.GetSpriteIndex(buttonName);
		computersystem = nav.GetComponent<ComputerSystem>();
		
		if (tag == "navbutton") {
			
			SetLabel();
		}
	}

	IEnumerator OnInputDown () {
		
		if (!AO.waiting) {
			
			if (tag == "navbutton") {
				
				yield return StartCoroutine(computersystem.Transition());
				index = sp.GetSpriteIndex(buttonName);
				computersystem.navbutton(buttonName);
				sp.enabled = true;
				sp.SetSprite(index);
				
			}
			else {
				
				yield return StartCoroutine(computersystem.Transition());
				// For an object named Scan, the message sent to NavBak is Scanfunc.
				nav.SendMessage(gameObject.name+"func");
				
			}
		
		}
	
		
	}
	
	void SetLabel() {
		
		exSpriteFont txt = transform.Find("label").gameObject.GetComponent<exSpriteFont>();
		
		txt.text = buttonName;
		
	}
	
	
}
