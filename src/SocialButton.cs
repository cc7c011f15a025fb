/*
 * Sends the parent Login or LogOut for the Log In or Log Out label, and Dismiss for any other
 * text.
 */
using UnityEngine;

public class SocialButton : TextButtonBase
{
	public override void OnInputDown()
	{
		string message;
		if(this.GetComponent<SpriteFontTranslator>().text == "Log In") {
			message = "Login";
		}
		else if(this.GetComponent<SpriteFontTranslator>().text == "Log Out") {
			message = "LogOut";
		}
		else {
			message = "Dismiss";
		}
		this.transform.parent.SendMessage(message);
	}
	
}
