/*
 * Highlights a text label while the pointer is over it. Entering turns it orange, and leaving
 * turns it white. A press sets orange and then white in the same call.
 */
using UnityEngine;

public class destroyMenuClicks : MonoBehaviour {
    exSpriteFont spFont;
    Color32 regularColor;
    Color32 hoverColor;

    // Use this for initialization
    void Start ()
    {
        spFont = GetComponent<exSpriteFont>();
        regularColor = new Color32(255, 255, 255, 255);
        hoverColor = new Color32(237, 103, 3, 255);
    }
	
	/// <summary>
	/// Both colour pairs are set in one call, so no frame shows the hover colour, and the label
	/// ends white after a press.
	/// </summary>
	void OnInputDown()
    {
        spFont.topColor = hoverColor;
        spFont.botColor = hoverColor;
        spFont.topColor = regularColor;
        spFont.botColor = regularColor;
    }

    void OnInputUp()
    {
        
    }

    void OnInputEnter()
    {
        spFont.topColor = hoverColor;
        spFont.botColor = hoverColor;
    }

    void OnInputExit()
    {
        spFont.topColor = regularColor;
        spFont.botColor = regularColor;
    }

}
