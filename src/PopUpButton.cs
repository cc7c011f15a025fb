/*
 * Handles the two buttons of the news pop-up, which are told apart by object name: dismiss always
 * closes the pop-up, while the link button opens Button1Url and closes the pop-up only when that
 * field is not empty. Every press clears the joypad selection list first, and on the Bik_MainMenu
 * level each close also resets the menu's popUpActive flag.
 */
using UnityEngine;

public class PopUpButton : TextButtonBase 
{
    public override void OnInputDown()
    {
        JoystickPadSelect.Instance.SetCurrentList(null);

        switch (name)
        {
            default:
                break;
            case "PopUpButton_Dismiss":
                Destroy(transform.parent.gameObject);
                MainMenuEx2d.Instance.TurnOffNewsPopup();
                if (Application.loadedLevelName == "Bik_MainMenu")
                {
                    Bik_MainMenuFunctions.Instance.popUpActive = false;
                }
                break;
            case "PopUpButton":
                string url = transform.parent.GetComponent<PopUpOverlay>().Button1Url;
                // PopUpOverlay leaves Button1Url empty unless the downloaded link parsed as http
                // or https, and in that case this button does nothing.
                if (url != string.Empty)
                {
                    Application.OpenURL(url);
                    if (Application.loadedLevelName == "Bik_MainMenu")
                    {
                        Bik_MainMenuFunctions.Instance.popUpActive = false;
                    }
                    MainMenuEx2d.Instance.TurnOffNewsPopup();
                    Destroy(transform.parent.gameObject);
                }
                break;
        }
    }      
}
