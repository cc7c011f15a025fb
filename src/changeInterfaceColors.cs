/*
 * Switches the interface theme between two character names. ChangeInterface validates the name and
 * stores it in the static currentInterfaceName. It then picks a themed sprite for each child
 * button by the child's name. Next it raises the static ChangeColor event, so subscribers can
 * restyle themselves. Finally it swaps several text borders to the matching atlas entries,
 * recolours the speaker name and retints the mouse cursor. Every named object must exist in the
 * scene.
 */
using UnityEngine;

public class changeInterfaceColors : MonoBehaviour
{
    public delegate void ChangeInterfaceColor();
    public static event ChangeInterfaceColor ChangeColor;
    /// <summary>
    /// Static, so all instances share one current theme, read through currentInterfaceName.
    /// </summary>
    private static string _currentInterfaceName = "Bik";
    public static string currentInterfaceName { get { return _currentInterfaceName; } }

    string[] allowedCursorColorNames = { "Ammut", "Bik" };
    public void ChangeInterface(string name)
    {
        // Any name outside allowedCursorColorNames falls back to "Bik". For example, "Foo" themes
        // everything as Bik.
        string tempname = name;
        bool allow = false;
        foreach (string n in allowedCursorColorNames)
        {
            if (n == name)
            {
                allow = true;
                break;
            }
        }
        if (!allow)
        {
            tempname = "Bik";
        }
        
        _currentInterfaceName = tempname;
        // get all the children (they should all be icons for the buttons.
        foreach (Transform item in  transform)
        {
            SpriteTranslator st = item.GetComponent<SpriteTranslator>();
            // A child whose name matches no case keeps index 0, so it is set to the atlas's first
            // sprite.
            int spriteIndex = 0;
            switch (item.name)
            {
                // Sprite names are the theme name plus a suffix. In the Ammut theme, buttonTalk
                // looks up "Ammut_talk".
                case "buttonCurrentInv":
                    spriteIndex = st.GetSpriteIndex(tempname + "_blank");
                    break;
                case "buttonInteract":
                    spriteIndex = st.GetSpriteIndex(tempname + "_hand");
                    break;
                case "buttonInventory":
                    spriteIndex = st.GetSpriteIndex(tempname + "_inventory");
                    break;
                case "buttonLook":
                    spriteIndex = st.GetSpriteIndex(tempname + "_eye");
                    break;
                // buttonLook and buttonReveal share the same eye sprite.
                case "buttonReveal":
                    spriteIndex = st.GetSpriteIndex(tempname + "_eye");
                    break;
                case "buttonMenu":
                    spriteIndex = st.GetSpriteIndex(tempname + "_menu");
                    break;
                case "buttonTalk":
                    spriteIndex = st.GetSpriteIndex(tempname + "_talk");
                    break;
                case "buttonWalk":
                    spriteIndex = st.GetSpriteIndex(tempname + "_walk");
                    break;
                case "MenusOFF":
                    spriteIndex = st.GetSpriteIndex(tempname + "_menuoff");
                    break;
            }
            st.SetSprite(spriteIndex);
        }
        // Raised after the button sprites change, and only when there are subscribers.
        if (ChangeColor != null)
        {
            ChangeColor();
        }

        // Borders use "textbak_" plus the theme name, such as "textbak_Bik".
        ChangeSpriteBorders1("InventorySpriteBorder", "textbak", tempname);
        ChangeSpriteBorders1("NarrationSpriteBorder", "textbak", tempname);
        ChangeSpriteBorders1("InteractWithTextBorder", "textbak", tempname);
        ChangeSpriteBorders1("SpeakingText/Box", "textbak", tempname);
        ChangeSpriteBorders1("CharacterName/Box", "textbak", tempname);

        // Change text color for the speaking box
        Color32 BikFontColor = new Color32(254, 169, 0, 255);
        Color32 AmmutFontColor = new Color32(152, 186, 51, 255);
        // The test uses the raw argument, but it matches the validated name, since only "Ammut"
        // yields Ammut here.
        Color32 fontColor = (name == "Ammut") ? AmmutFontColor : BikFontColor;
        GameObject.Find("InteractiveDialogueArea/CharacterName").GetComponent<SpriteFontTranslator>().color = fontColor;
        ChangeSpriteBorders1("QuestionsBak", "textbak", tempname);
        ChangeSpriteBorders1("BigHeadBoxBak", "textbak", tempname);
        GameObject.Find("MouseCursor").GetComponent<CustomCursor>().ChangePointerColors(tempname);
    }

    private void ChangeSpriteBorders1(string GameObjectName, string borderGraphicFileName, string CharacterName)
    {
        exSpriteBorder sb = GameObject.Find(GameObjectName).GetComponent<exSpriteBorder>();
        string Border = borderGraphicFileName + "_" + CharacterName;
        // The border name is resolved to an index in the border's own atlas, then applied with its
        // existing guiBorder.
        int index = sb.atlas.GetIndexByName(Border);

        sb.SetBorder(sb.guiBorder, sb.atlas, index);
    }
}
