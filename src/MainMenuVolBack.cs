using UnityEngine;

public class MainMenuVolBack : MonoBehaviour
{
    /// <summary>
    /// Static, so the open or closed state is shared by every instance; it is reset when the scene starts.
    /// </summary>
    private static  bool clicked = false;
    private Color32 regularColor;
    private Color32 hoverColor;
    private exSpriteFont spFont;

    void Start()
    {
        clicked = false;
        spFont = GetComponent<exSpriteFont>();
        regularColor = new Color32(255, 255, 255, 255);
        hoverColor = new Color32(237, 103, 3, 255);
    }

    void OnInputDown()
    {
        // The panel is moved 4000 units sideways to show or hide it; the flag keeps the two moves
        // paired so it returns to its place.
        if (clicked)
        {
            GameObject.Find("SettingsBox").transform.localPosition += new Vector3(4000, 0, 0);
            clicked = false;
        }
        else
        {
            GameObject.Find("SettingsBox").transform.localPosition += new Vector3(-4000, 0, 0);
            clicked = true;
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
