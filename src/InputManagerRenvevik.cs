/*
 * Applies default cInput bindings once per run and tracks whether the mouse or a joystick is
 * driving the cursor. In each Update, mouse movement switches to mouse mode and any cursor or
 * d-pad axis past 0.1 switches to joystick mode, both notifying JoystickModeSelect. Joystick wins
 * when both happen in one frame. Losing focus outside the menu ends inventory mode and opens the
 * main menu, except on a MainMenu level or on mobile. ChangeInput starts cInput's rebinding for
 * one input name.
 */
using UnityEngine;

public class InputManagerRenvevik : MonoBehaviour {

	public static bool joystickMode = false;
	/// <summary>
	/// Start value acting as a marker: until the first Update stores a real mouse position, the
	/// movement check is skipped, so the first frame cannot force mouse mode.
	/// </summary>
	Vector3 prevMousePos = new Vector3(10000, 10000, 10000);
	
	/// <summary>
	/// Static, so the defaults are applied only by the first instance to wake during the run. Later
	/// instances, including those in newly loaded scenes, leave the existing bindings as they are.
	/// </summary>
	static bool alreadyRun = false; 
	void Awake() 
	{
		if (alreadyRun == true) {
			return;
		}
		alreadyRun = true;
		
		DefaultPointAndClick();	
	}

	void OnApplicationFocus(bool focusStatus) {
		// Does nothing until a MainMenuEx2d instance exists, and never on mobile.
		if (MainMenuEx2d.Instance == null || GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile) {
			return;
		}
		
		
		if (focusStatus == false) {
			//has lost focus. if not main menu, put game in a pause mode
			if (!MainMenuEx2d.Instance.menuOn) { 
				if (GameManager.Instance.iMode) {
					StartCoroutine(Inventory.Instance.ToggleMode());
				}
				if (!Application.loadedLevelName.EndsWith("MainMenu"))	//disable main menu being on at main menu screen
					StartCoroutine(MainMenuEx2d.Instance.Toggle(true));
				
			}
			
		} 
		
	}
	
	void Update()
	{
		if (MainMenuEx2d.Instance == null)
			return;
		
		
		if (prevMousePos != new Vector3(10000,10000,10000)) {
			if (Input.mousePosition != prevMousePos) {
				SetMouseMode();
			}
		}
			
		// Checked after the mouse test, so joystick input in the same frame overrides mouse mode.
		if(checkMultipleAxisMove("CursorMoveX,CursorMoveY,DpadHorz,DpadVert"))
		{
			SetJoyMode();	
		} 
		
		prevMousePos = Input.mousePosition;
	}
	
	/// <summary>
	/// Takes a comma-separated list of cInput axis names and returns true as soon as one reads
	/// beyond ±0.1. For example, 0.05 is ignored and -0.2 counts.
	/// </summary>
	bool checkMultipleAxisMove(string axisNames) {
		string[] names = axisNames.Split(',');
		
		foreach (string axis in names) {
			float val = cInput.GetAxis(axis);
			if (val > 0.1f || val < -0.1f)
			{
				return true;
			}
		}
		return false;
	}
	
	
	
		
	void SetJoyMode() {
		joystickMode = true;
		JoystickModeSelect.SetPoint();
	}
		
	void SetMouseMode() {
		joystickMode = false;
		JoystickModeSelect.SetPoint();
	}
		
	/// <summary>
	/// Each SetKey gives an action a primary and an optional secondary input. Each SetAxis builds a
	/// named axis from two actions, negative first, then positive.
	/// </summary>
	void DefaultPointAndClick()
	{
		cInput.SetKey("Action", "JoystickButton0");

		cInput.SetKey("RevealObjects", "JoystickButton2", "Mouse1");

		cInput.SetKey("CursorAccel", "Joy1 Axis 3-");

		cInput.SetKey("FastForward", "Joy1 Axis 3+", "LeftShift");
		cInput.SetKey("StartButton", "JoystickButton7", "Escape");

		cInput.SetKey("CursorLeft", "Joy1 Axis 1-");
		cInput.SetKey("CursorRight", "Joy1 Axis 1+");
		cInput.SetKey("CursorUp", "Joy1 Axis 2+");
		cInput.SetKey("CursorDown", "Joy1 Axis 2-");
		cInput.SetAxis("CursorMoveX", "CursorLeft", "CursorRight");
		cInput.SetAxis("CursorMoveY", "CursorUp", "CursorDown");

		cInput.SetKey("DpadHorzNeg", "LeftArrow", "Joy1 Axis 6-");
		cInput.SetKey("DpadHorzPos", "RightArrow", "Joy1 Axis 6+");
		cInput.SetAxis("DpadHorz", "DpadHorzNeg", "DpadHorzPos");

		cInput.SetKey("DpadVertNeg", "DownArrow", "Joy1 Axis 7-");
		cInput.SetKey("DpadVertPos", "UpArrow", "Joy1 Axis 7+");
		cInput.SetAxis("DpadVert", "DpadVertNeg", "DpadVertPos");

		cInput.SetKey("JoyCharConVerticalNegative", "W");
		cInput.SetKey("JoyCharConVerticalPositive", "S");
		cInput.SetKey("PrimaryWeapon", "Space");
		cInput.SetKey("SecondaryWeapon", "LeftControl");
		cInput.SetKey("NextTarget", "X");
		cInput.SetKey("PreviousTarget", "Z");

		cInput.SetKey("ThrustForward", "R");
		cInput.SetKey("ThrustBack", "F");
		cInput.SetAxis("Thrust", "ThrustForward", "ThrustBack");
		cInput.SetKey("RollLeft", "Q");
		cInput.SetKey("RollRight", "E");
		cInput.SetAxis("ShipRotate", "RollRight", "RollLeft");
		cInput.SetKey("PitchUp", "I");
		cInput.SetKey("PitchDown", "K");
		cInput.SetAxis("ShipPitch", "PitchDown", "PitchUp");
		cInput.SetKey("YawLeft", "J");
		cInput.SetKey("YawRight", "L");
		cInput.SetAxis("ShipYaw", "YawLeft", "YawRight");
		cInput.SetKey("StrafeRight", "D");
		cInput.SetKey("StrafeLeft", "A");
		cInput.SetAxis("StrafeHorizontal", "StrafeRight", "StrafeLeft");
		cInput.SetKey("StrafeUp", "W");
		cInput.SetKey("StrafeDown", "S");
		cInput.SetAxis("StrafeVertical", "StrafeUp", "StrafeDown");
	}
	
	/// <summary>
	/// Starts cInput's rebinding scan for inputName with the fixed arguments shown. Callers such as
	/// ChangeInputScript watch cInput.scanning to see when it ends.
	/// </summary>
	public static void ChangeInput(string inputName) {
        cInput.ChangeKey(inputName, 1, false, false, true, true, true);
    }
	
}
