/*
 * A HUD button that subscribes Hide to the main menu and inventory "on" events and Align to their
 * "off" events. Clicking it either toggles the main menu or reveals interactive objects, depending
 * on its name.
 */
using UnityEngine;

public class MainMenuButton : AlignObjectBase
{
  public override void OnDisable()
  {
    base.OnDisable();
    MainMenuEx2d.MenuOn -= this.Hide;
    MainMenuEx2d.MenuOff -= this.Align;
    // The inventory events are unsubscribed only while an inventory instance still exists.
    if (Inventory.Instance != null)
    {
      Inventory.Instance.TurnOn -= this.Hide;
      Inventory.Instance.TurnOff -= this.Align;
    }
  }

  private void Start()
  {
    MainMenuEx2d.MenuOn += this.Hide;
    MainMenuEx2d.MenuOff += this.Align;
    Inventory.Instance.TurnOn += this.Hide;
    Inventory.Instance.TurnOff += this.Align;
    // Aligns once at start so the button is placed before any menu event fires.
    this.Align();
  }

  private void OnInputDown()
  {
    if (base.name == "buttonMenu")
    {
      base.StartCoroutine(MainMenuEx2d.Instance.Toggle(true));
    }
    else if (base.name == "buttonReveal")
    {
      InteractorController.Instance.RevealInteractiveObjects();
    }
  }
}
