/*
 * Turns a list of MenuButton descriptions into button GameObjects. Each entry becomes a new
 * GameObject named by its ID, carrying a sprite or text button component. That component gets its
 * ID and size, then builds itself under the given parent using the list's alignment. The created
 * components are kept in buttonGameObjects in input order.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteMenuMPMenuList {

	/// <summary>
	/// The explicit values 0, 1 and 2 let an alignment be stored or compared as an int.
	/// </summary>
	public enum SPMenuListAlignment
	{
		Left = 0,
		Center =1,
		Right = 2
	}
	
	private SPMenuListAlignment align = SPMenuListAlignment.Center;
	private List<MenuButton> buttons = new  List<MenuButton>();
	private List<SpriteMenuMPButton> buttonGameObjects = new List<SpriteMenuMPButton>();
    
 
		
    public SpriteMenuMPMenuList(List<MenuButton> buttonsList, SPMenuListAlignment alignment)
    {
        // Copies the list, so later changes to the caller's list don't alter what BuildButtonList
        // creates.
        buttons = new List<MenuButton>(buttonsList);
        align = alignment;
    }

    public class MenuButton
    {

        public enum MenuType
        {
            SpriteButton = 0,
            TextButton = 1
           
        }

        /// <summary>
        /// This constructor gives a text button the font's own scale, 1.
        /// </summary>
        public MenuButton(string id, string DisplayText, MenuType buttonType)
        {
            size = 1;
           ID = id;
           type = buttonType;
           MenuDisplayText = DisplayText;
          
        }
        /// <summary>
        /// textSize becomes the label's scale on both axes in SpriteMenuMPButtonText.Build.
        /// </summary>
        public MenuButton(string id, string DisplayText, MenuType buttonType, float textSize)
        {
            size = textSize;
           ID = id;
           type = buttonType;
           MenuDisplayText = DisplayText;
          
        }

        public string ID { get; private set; }
        
        public MenuType type { get; private set; }

        public string MenuDisplayText { get; private set; }
       
        public float size { get; private set; }      
    }
    public void BuildButtonList(Transform menuParent)
    {
        // Empties only the component list; GameObjects from an earlier call stay in the scene.
        buttonGameObjects.Clear();
        foreach(MenuButton ba in buttons)
        {
            GameObject button = new GameObject(ba.ID);
            SpriteMenuMPButton btn;
            switch(ba.type)
            {
                case MenuButton.MenuType.SpriteButton:
                    button.AddComponent<SpriteMenuMPButtonSprite>();
                    btn = button.GetComponent<SpriteMenuMPButtonSprite>();
                    break;
                case MenuButton.MenuType.TextButton:
                    button.AddComponent<SpriteMenuMPButtonText>();
                    btn = button.GetComponent<SpriteMenuMPButtonText>();
                    ((SpriteMenuMPButtonText)btn).SetDisplayText(ba.MenuDisplayText);
                    break;
                // An unlisted type still gets a text button, so SetID and Build below have a
                // target, and an error is logged.
                default:
                    button.AddComponent<SpriteMenuMPButtonText>();
                    btn = button.GetComponent<SpriteMenuMPButtonText>();
                    Debug.LogError("ERROR! NO button type.");
                    break;
            }
            // SetID and SetSize must come before Build, since Build reads size for the font scale.
            btn.SetID(ba.ID);
            btn.SetSize(ba.size);
            btn.Build(align, menuParent);
            buttonGameObjects.Add(btn);    
        }
        AlignButtons();
    }

    private void AlignButtons()
    {
        
    }
}
