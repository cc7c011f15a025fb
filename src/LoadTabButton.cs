/*
 * Two load-menu tabs that exclude each other. Activating one whitens its label, greys its sibling,
 * and tells the load/save box to show either the regular or the autosave list. Hovering whitens a
 * label, and leaving greys it again only if that tab is not active.
 */
using UnityEngine;

public class LoadTabButton : MonoBehaviour
{
  private void Start()
  {
    this.spFont = GetComponent<SpriteFontTranslator>();
    // Requires MainMenuEx2d.Instance to have a child named LoadSaveBox when Start runs.
    this.saveBox = MainMenuEx2d.Instance.transform.Find("LoadSaveBox").GetComponent<MenuLoadSaveBox>();
  }

  private void OnInputDown()
  {
    this.ActivateTab();
  }

  private void OnInputEnter()
  {
    this.spFont.color = Color.white;
  }

  private void OnInputExit()
  {
    if (!this.tabActive)
    {
      this.DeactivateTab();
    }
  }

  public void ActivateColor()
  {
    // The lazy lookup lets outside code call this before this object's Start has run.
    if (this.spFont == null)
    {
      this.spFont = GetComponent<SpriteFontTranslator>();
    }
    this.spFont.color = Color.white;
    this.tabActive = true;
  }

  public void ActivateTab()
  {
    this.ActivateColor();
    // Only Tab1 and Tab2 switch the box. Any other name just gets the active colour.
    switch (base.name)
    {
      case "Tab1":
        base.transform.parent.Find("Tab2").GetComponent<LoadTabButton>().DeactivateTab();
        this.saveBox.ActivateLoad();
        break;
      case "Tab2":
        base.transform.parent.Find("Tab1").GetComponent<LoadTabButton>().DeactivateTab();
        this.saveBox.ActivateLoadAutoSv();
        break;
    }
  }

  public void DeactivateTab()
  {
    this.spFont.color = new Color32(144, 144, 144, byte.MaxValue);
    this.tabActive = false;
  }

  private MenuLoadSaveBox saveBox;

  private SpriteFontTranslator spFont;

  private bool tabActive;
}
