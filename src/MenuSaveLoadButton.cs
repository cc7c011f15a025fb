/*
 * A button on a save-list row or on the new-save box that, when pressed, passes its SaveFile or
 * the typed name to the menu's confirmation boxes or to the save system. MenuLoadSaveBox calls
 * Create after building a row to set the action and the file. Awake takes the font's starting
 * color as the color to restore after hover.
 */
using UnityEngine;

public class MenuSaveLoadButton : MonoBehaviour 
{
    public type buttonType;

    Color32 regColor, hoverColor;
    SpriteFontTranslator spFont;
    MenuLoadSaveBox.SaveFile saveFile;

	void Awake()
	{
        spFont = GetComponent<SpriteFontTranslator>();
        regColor = spFont.color;
        hoverColor = new Color32(255, 255, 255, 255);
	}

    public void Create(type btnType, MenuLoadSaveBox.SaveFile svFile)
    {
        buttonType = btnType;
        saveFile = svFile;
    }

	void OnInputEnter()
	{
        spFont.color = hoverColor;
	}

	void OnInputExit()
	{
        spFont.color = regColor;
	}
	
	public void OnInputDown()
	{
        // The hover color is dropped on every press, whatever the action.
        spFont.color = regColor;
        switch (buttonType)
        {
            case type.Load:
                MainMenuEx2d.Instance.ActivateLoadConfBox(saveFile);
                break;
            case type.Save:
                MainMenuEx2d.Instance.ActivateSaveOverConfBox(saveFile);
                break;
            case type.Delete:
                MainMenuEx2d.Instance.ActivateDelSaveConfBox(saveFile);
                break;
            case type.SaveFromInputField:
                // Reads the typed name from a sibling named InputFieldText: an existing name goes
                // to the overwrite confirmation, a new one is saved at once, and the list is
                // refreshed either way.
                string fileName = transform.parent.Find("InputFieldText").GetComponent<SpriteFontTranslator>().text;
                if (SaveSystemV1.Instance.SaveExists(fileName))
                {
                    MainMenuEx2d.Instance.ActivateSaveOverConfBox(fileName);
                }
                else
                {
                    SaveSystemV1.Instance.MenuSave(fileName);
                }
                MainMenuEx2d.Instance.RefreshSaveList();
                break;
        }
	}

    public enum type
    {
        Save,
        Load,
        Delete,
        SaveFromInputField
    }
}
