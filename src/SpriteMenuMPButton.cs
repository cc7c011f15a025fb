/*
 * Abstract base for the buttons that SpriteMenuMPMenuList creates. The list calls SetID and
 * SetSize before Build. Subclasses supply the visuals and the input reactions.
 */
using UnityEngine;

public abstract class SpriteMenuMPButton : MonoBehaviour
{
    public string buttonId{get; private set;}
	public void SetID(string id)
	{
		buttonId = id;
	}
	public float size{get; private set;}
	public void SetSize(float sz)
	{
		size = sz;
	}
	public abstract void OnInputEnter();
	public abstract void OnInputDown();
	public abstract void OnInputExit();
	public abstract void Build(SpriteMenuMPMenuList.SPMenuListAlignment alignment, Transform parent);
}
