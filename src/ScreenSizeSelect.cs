/*
 * Resolution buttons chosen by object name; a name that matches none of the branches does nothing
 * on press. Hover turns the label to the hover color, and exit restores white.
 */
using UnityEngine;

public class ScreenSizeSelect : MonoBehaviour 
{
	private Color32 regularColor;
    private Color32 hoverColor;
    private exSpriteFont  spFont;

	void Start () 
	{
        spFont = GetComponent<exSpriteFont>();
        
        regularColor = new Color32(255, 255, 255, 255);
        hoverColor = new Color32(237, 103, 3, 255);
	}
	
	void OnInputDown () 
	{
        if (name == "FullScreen")
        {
            if (!Screen.fullScreen)
            {
                // Full screen is applied only when currently windowed. The float cast avoids
                // integer division: 2560x1080 gives 2.37, which is above 1.78, so the game stays
                // in a 1280x720 window, while 1920x1080 gives 1.777 and goes full screen at the
                // native size.
                if ((float)Screen.currentResolution.width / Screen.currentResolution.height > 1.78f)
                {
                    Screen.SetResolution(1280, 720, false);
                }
                else
                {
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                }
            }
        }
        else if (name == "Windowed1280")
        {
            Screen.SetResolution(1280, 720, false);
        }
        else if (name == "Windowed854")
        {
            Screen.SetResolution(854, 480, false);
        }
        else if (name == "WindowedSQLg")
        {
            Screen.SetResolution(1024, 768, false);
        }
        else if (name == "WindowedSQSm")
        {
            Screen.SetResolution(800, 600, false);
        }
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
