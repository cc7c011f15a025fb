/*
 * Text menu button. Build gives its GameObject a bitmap font label, a colour-tinted text component
 * and a collider fitted to the text, then reparents it. Input events only recolour the label:
 * regular, hover or active.
 */
using UnityEngine;

public class SpriteMenuMPButtonText : SpriteMenuMPButton {

    private SpriteFontTranslator spFont;
    public Color32 regularColor = new Color32(255, 255, 255, 255);
    /// <summary>
    /// hoverColor and activeColor default to the same value, so a press looks like a hover unless
    /// one of them is changed.
    /// </summary>
    public Color32 hoverColor = new Color32(237, 103, 3, 255);
    public Color32 activeColor = new Color32(237, 103, 3, 255);
    private string DisplayText;

    public void SetDisplayText(string txt)
    {
        DisplayText = txt;
    }
    /// <summary>
    /// DisplayText and size are read here, so SetDisplayText and SetSize must run first;
    /// SpriteMenuMPMenuList does this. The alignment picks the TopCenter, TopLeft or TopRight
    /// anchor.
    /// </summary>
    public override void Build(SpriteMenuMPMenuList.SPMenuListAlignment alignment, Transform parent)
    {
        exSpriteFont ft = gameObject.AddComponent<exSpriteFont>();
        exBitmapFont font = Resources.Load("Fonts/press") as exBitmapFont;
        ft.fontInfo = font;
        switch (alignment)
        {
            case SpriteMenuMPMenuList.SPMenuListAlignment.Center:
                ft.anchor = exPlane.Anchor.TopCenter;
                break;
            case SpriteMenuMPMenuList.SPMenuListAlignment.Left:

                ft.anchor = exPlane.Anchor.TopLeft;
                break;
            case SpriteMenuMPMenuList.SPMenuListAlignment.Right:
                ft.anchor = exPlane.Anchor.TopRight;
                break;
        }
        spFont = gameObject.AddComponent<SpriteFontTranslator>();
        spFont.color = regularColor;
        spFont.scale = new Vector2(size, size);
        spFont.text = DisplayText;
        gameObject.AddComponent<BoxCollider>();
        // The box is the text rect plus 5 on each axis, centred on the rect. A 40 by 10 rect gives
        // 45 by 15 by 0.2.
        GetComponent<BoxCollider>().size = new Vector3(spFont.textRect.width + 5, spFont.textRect.height + 5, 0.2f);
        GetComponent<BoxCollider>().center = new Vector3(spFont.textRect.center.x, spFont.textRect.center.y, 0f);
        transform.parent = parent;
    }

    public override void OnInputDown()
    {

        spFont.color = activeColor;
    }

    public override void OnInputEnter()
    {
        spFont.color = hoverColor;
    }

    public override void OnInputExit()
    {
        spFont.color = regularColor;
    }
}
