/*
 * Handles menu labels by GameObject name: two of them switch the shared joystick/mouse input mode
 * and move a selection marker, and a third opens the joystick settings box. Hovering tints the
 * label's font orange, and leaving restores white.
 */
using UnityEngine;

public class JoystickModeSelect : MonoBehaviour
{
  private void Start()
  {
    this.spFont = GetComponent<exSpriteFont>();
    this.regularColor = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
    // Opaque orange for hover. The regular colour above is opaque white.
    this.hoverColor = new Color32(237, 103, 3, byte.MaxValue);
  }

  private void OnInputDown()
  {
    // The action depends only on the object's name, so a label with any other name does nothing
    // when clicked.
    if (base.name == "JoystickMode")
    {
      InputManagerRenvevik.joystickMode = true;
      JoystickModeSelect.SetPoint();
    }
    else if (base.name == "MouseMode")
    {
      InputManagerRenvevik.joystickMode = false;
      JoystickModeSelect.SetPoint();
    }
    else if (base.name == "Setup Buttons")
    {
      // The settings box is found as a child of this label's grandparent.
      MainMenuEx2d.Instance.ActivateLayer(base.transform.parent.parent.Find("JoystickSettingsbox"));
    }
  }

  /// <summary>
  /// Static, so other code can resync the marker to the current mode. It looks up the object named
  /// selectedPoint on every call and only moves it between two fixed heights: y 59.7 for joystick
  /// and y 81 for mouse.
  /// </summary>
  public static void SetPoint()
  {
    if (InputManagerRenvevik.joystickMode)
    {
      GameObject.Find("selectedPoint").transform.localPosition = new Vector3(-56.8f, 59.7f, -2f);
    }
    else
    {
      GameObject.Find("selectedPoint").transform.localPosition = new Vector3(-56.8f, 81f, -2f);
    }
  }

  private void OnInputEnter()
  {
    this.spFont.topColor = this.hoverColor;
    this.spFont.botColor = this.hoverColor;
  }

  private void OnInputExit()
  {
    this.spFont.topColor = this.regularColor;
    this.spFont.botColor = this.regularColor;
  }

  private Color32 regularColor;

  private Color32 hoverColor;

  private exSpriteFont spFont;
}
