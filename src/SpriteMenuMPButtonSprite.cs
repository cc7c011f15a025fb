/*
 * Sprite-type menu button whose four overrides are all empty. Build adds nothing, and input
 * changes nothing.
 */
using UnityEngine;

public class SpriteMenuMPButtonSprite : SpriteMenuMPButton {

	public override void Build(SpriteMenuMPMenuList.SPMenuListAlignment alignment, Transform parent)
	{
	}
	
	public override void OnInputDown()
	{
	}
	
	public override void OnInputEnter()
	{
	}
	
	public override void OnInputExit()
	{
	}
}
