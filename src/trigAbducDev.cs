/*
 * Clickable text label that takes the hover color on enter and white on exit; clicking it when
 * named Trigger Abduction removes the SkipOpening object, disables the gameboy sprite, starts the
 * abduction coroutine on TentsTrigger, then destroys itself.
 */
using UnityEngine;

public class trigAbducDev : MonoBehaviour {
	
	exSpriteFont spFont;
	Color32 regularColor;
	Color32 hoverColor;

	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () {
		spFont = GetComponent<exSpriteFont>();
		regularColor = new Color32(255, 255, 255, 255);
		hoverColor = new Color32(237, 103, 3, 255);
	
	}
	
	//--
	void EnableDevMode (bool on)
	{
		// Text and collider switch together, so a hidden label also stops receiving clicks.
		if (on == false)
		{
			GetComponent<exSpriteFont>().enabled = false;
			GetComponent<BoxCollider>().collider.enabled = false;
		}
		else
		{
			GetComponent<exSpriteFont>().enabled = true;
			GetComponent<BoxCollider>().collider.enabled = true;
		}
	}
	
	//--
	void OnInputDown ()
	{
		if (name == "Trigger Abduction")
		{
			GetComponent<exSpriteFont>().enabled = false;
			Destroy(GameObject.Find ("SkipOpening"));
			GameObject.Find("gameboy").GetComponent<SpriteTranslator>().enabled = false;
			abduction abduct = GameObject.Find("TentsTrigger").GetComponent<abduction>();
			// Started on the abduction component, so it keeps running after this object is
			// destroyed.
			abduct.StartCoroutine(abduct.startabduction());
			Destroy(gameObject);
		}
	}
	
	//--
	void OnInputEnter ()
	{
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;
	}
	
	void OnInputExit ()
	{
		spFont.topColor = regularColor;
		spFont.botColor = regularColor;
	}
	
	void OnInputUp ()
	{
	}
}
