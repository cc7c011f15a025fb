/*
 * A menu text entry that, when pressed while the normal pointer is showing, switches the cursor to
 * a wait sprite, fades out the screen and audio, and loads the level named in the level field
 * after five seconds. The cursor's pointer name also works as a lock: once it is no longer the
 * normal pointer, further presses and hover coloring are ignored.
 */
using UnityEngine;
using System.Collections;

public class MenuDevClick : MonoBehaviour 
{

    private exSpriteFont spFont;
    private Color32 regularColor;
    private Color32 hoverColor;

    private CustomCursor cursor;

    public string level;

	void Start ()
	{
		//Finds the text font so that we can turn it orange on input.
        spFont = GetComponent<exSpriteFont>();
        
		//Setup the regular and hover input colors
        regularColor = new Color32(255, 255, 255, 255);
        hoverColor = new Color32(237, 103, 3, 255);

        // Start throws if the scene has no object named MouseCursor.
        cursor = GameObject.Find("MouseCursor").GetComponent<CustomCursor>();
	}
	
	void OnInputDown () 
	{
        if (cursor.currentPointer == "mousePointer")
        {
            cursor.currentPointer = "mouseWait";
            SpriteTranslator spCursor = cursor.GetComponent<SpriteTranslator>();
            cursor.GetComponent<SpriteTranslator>().SetSprite(spCursor.GetSpriteIndex("mouseWait_Bik"));
            StartCoroutine(FadeSequence());
        }
	}
	
	void OnInputUp () 
	{

	}

    void OnInputEnter()
    {
        if (cursor.currentPointer == "mousePointer")
        {
            spFont.topColor = hoverColor;
            spFont.botColor = hoverColor;
        }
    }

    void OnInputExit()
    {
        spFont.topColor = regularColor;
        spFont.botColor = regularColor;
    }

    IEnumerator FadeSequence()
    {
        GameObject.Find("FadeOutToBlack").animation.Play("FadeOutQuick");
        // Fades the main camera's audio to volume 0 at pitch 1 over four seconds.
        iTween.AudioTo(Camera.main.gameObject, 0f, 1f, 4f);
        // The extra second after the four-second fade lets the fade finish before the level loads.
        yield return new WaitForSeconds(5);
        SaveSystemV1.Instance.LoadLevelFresh(level);            
    }
}
