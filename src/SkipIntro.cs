/*
 * Drives a clickable text label: it is shown and clickable only in dev mode, turns orange while
 * hovered, and on press runs an action chosen by the GameObject's name.
 */
using UnityEngine;

public class SkipIntro : MonoBehaviour
{
    exSpriteFont spFont;
    Color32 regularColor;
    Color32 hoverColor;
	
	// Use this for initialization
	void Start ()
    {
	    if (GlobalVariablesHolder.devMode)
        {
            EnableDevMode(true);
        }
        else
        {
			EnableDevMode(false);  
        }
		// EnableDevMode fetches the font component itself, so it can run before spFont is cached
		// here.
		spFont = GetComponent<exSpriteFont>();
		regularColor = new Color32(255,255,255,255);
		hoverColor = new Color32(237,103,3,255);

            
    }
    void EnableDevMode(bool on)
    {
        if (!on)
        {
            GetComponent<exSpriteFont>().enabled = false;
            transform.GetComponent<BoxCollider>().collider.enabled = false;
        }
        else
        {
            GetComponent<exSpriteFont>().enabled = true;
            transform.GetComponent<BoxCollider>().collider.enabled = true;
        }
    }
	
	void OnInputDown ()
    {
		spFont.topColor = hoverColor;
		spFont.botColor = hoverColor;

        if (this.name == "SkipIntro")
        {
            

        }
        if (this.name == "SkipToDocking")
        {
            // DetectionController is found by name on each press; afterwards the text is hidden,
            // but its collider stays enabled.
            StartCoroutine(GameObject.Find("DetectionController").GetComponent<DetectionController>().ClearedAsteroidState());
             gameObject.GetComponent<exSpriteFont>().enabled = false;
        }
        // The airlock trigger fires only when the label text is exactly this string, and the
        // object is then destroyed, so it fires once.
        if (this.name == "ForceOpenDoor" && spFont.text == "Skip to next sequence")
        {
            AO.controlcenter.GetComponent<UFOInternalFunctions>().AirlockUpperTrigger();
            Destroy(gameObject);
        }
        // These run in the same call as the hover colours above, so the label is white after a
        // press even while the pointer stays over it.
        spFont.topColor = regularColor;
        spFont.botColor = regularColor;
    }
    void OnInputUp()
    {
    }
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
}
