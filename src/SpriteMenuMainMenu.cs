/*
 * Builds a left-aligned list of four text buttons under this object, in the order they were added.
 * Each button pairs an ID with its display text.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteMenuMainMenu : MonoBehaviour 
{
	private SpriteMenuMPMenuList newMenu;
	private List<SpriteMenuMPMenuList.MenuButton> buttons = new List<SpriteMenuMPMenuList.MenuButton>();
	
	private void Start()
	{
		AddButton("MainMenu","Main Menu");
		AddButton("Load","Load");
		AddButton("Save","Save");
		AddButton("Exit","Exit");
		
		newMenu = new SpriteMenuMPMenuList( buttons, 
				SpriteMenuMPMenuList.SPMenuListAlignment.Left );
		newMenu.BuildButtonList(transform);
	}
	
	/// <summary>
	/// Only collects buttons; Start passes the finished list to SpriteMenuMPMenuList.
	/// </summary>
	private void AddButton( string ID, string DisplayTxt )
	{
		buttons.Add( new SpriteMenuMPMenuList.MenuButton( ID, DisplayTxt, SpriteMenuMPMenuList.MenuButton.MenuType.TextButton ) );
	}
}
