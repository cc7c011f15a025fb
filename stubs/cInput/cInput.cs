// Stand-in for the cInput plug-in: named actions bound to key names ("Space", "Mouse0", "Joy1 Axis 3+") and axes made of two actions, read through the engine's Input.
using System;
using System.Collections.Generic;
using UnityEngine;

public class cInput : MonoBehaviour
{
	class Binding
	{
		public string name;
		public string[] keys = new string[2];
		public string[] defaults = new string[2];
	}

	class AxisKeyState
	{
		public int frame = -1;
		public bool now, before;
	}

	static readonly List<Binding> actions = new List<Binding>();
	static readonly Dictionary<string, string[]> axes = new Dictionary<string, string[]>();
	static readonly Dictionary<string, AxisKeyState> axisKeys = new Dictionary<string, AxisKeyState>();

	static cInput scanner;
	static Binding scanAction;
	static int scanSlot;
	static bool scanMouseButtons, scanJoyAxes, scanJoyButtons, scanKeyboard;
	static bool isScanning;

	public static int length { get { return actions.Count; } }

	public static bool scanning { get { return isScanning; } }

	public static void SetKey(string action, string primary)
	{
		SetKey(action, primary, "None");
	}

	public static void SetKey(string action, string primary, string secondary)
	{
		Binding b = Find(action);
		if (b == null) {
			b = new Binding { name = action };
			actions.Add(b);
		}
		b.keys[0] = b.defaults[0] = primary;
		b.keys[1] = b.defaults[1] = secondary;
	}

	public static void SetAxis(string axis, string negativeAction, string positiveAction)
	{
		axes[axis] = new string[] { negativeAction, positiveAction };
	}

	public static bool GetKey(string action)
	{
		return Any(action, 0);
	}

	public static bool GetKeyDown(string action)
	{
		return Any(action, 1);
	}

	public static bool GetKeyUp(string action)
	{
		return Any(action, 2);
	}

	public static bool GetButtonDown(string action)
	{
		return Any(action, 1);
	}

	// Positive action minus negative action; a joystick axis binding gives its analog amount.
	public static float GetAxis(string axis)
	{
		string[] pair;
		if (!axes.TryGetValue(axis, out pair))
			return 0f;
		return Amount(pair[1]) - Amount(pair[0]);
	}

	public static string GetText(string action)
	{
		Binding b = Find(action);
		return b == null ? "" : b.keys[0];
	}

	// which: 0 = action name, 1 = primary key, 2 = secondary key.
	public static string GetText(int index, int which)
	{
		Binding b = actions[index];
		return which == 0 ? b.name : b.keys[which - 1];
	}

	// Starts a scan: the next allowed key, button or joystick axis pressed becomes the action's key in slot 1 (primary) or 2 (secondary).
	// Mouse axes are not scanned (the game never allows them).
	public static void ChangeKey(string action, int slot, bool mouseAxes, bool mouseButtons, bool joyAxes, bool joyButtons, bool keyboard)
	{
		scanAction = Find(action);
		if (scanAction == null)
			return;
		scanSlot = slot == 2 ? 1 : 0;
		scanMouseButtons = mouseButtons;
		scanJoyAxes = joyAxes;
		scanJoyButtons = joyButtons;
		scanKeyboard = keyboard;
		isScanning = true;
		if (scanner == null) {
			GameObject go = new GameObject("cInput");
			DontDestroyOnLoad(go);
			scanner = go.AddComponent<cInput>();
		}
	}

	public static void ResetInputs()
	{
		isScanning = false;
		foreach (Binding b in actions) {
			b.keys[0] = b.defaults[0];
			b.keys[1] = b.defaults[1];
		}
	}

	void Update()
	{
		if (!isScanning)
			return;
		string found = null;
		if (scanKeyboard)
			foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
				if (found == null && k != KeyCode.None && !k.ToString().StartsWith("Mouse") && Input.GetKeyDown(k))
					found = k.ToString();
		for (int i = 0; found == null && scanJoyButtons && i < 20; i++)
			if (Input.GetKeyDown("joystick button " + i))
				found = "JoystickButton" + i;
		for (int i = 0; found == null && scanMouseButtons && i < 3; i++)
			if (Input.GetMouseButtonDown(i))
				found = "Mouse" + i;
		for (int i = 1; found == null && scanJoyAxes && i <= 10; i++) {
			float v = Input.GetAxis("Joy1 Axis " + i);
			if (Math.Abs(v) > 0.5f)
				found = "Joy1 Axis " + i + (v > 0 ? "+" : "-");
		}
		if (found != null) {
			scanAction.keys[scanSlot] = found;
			isScanning = false;
		}
	}

	static Binding Find(string action)
	{
		foreach (Binding b in actions)
			if (b.name == action)
				return b;
		return null;
	}

	// mode: 0 = held, 1 = pressed this frame, 2 = released this frame.
	static bool Any(string action, int mode)
	{
		Binding b = Find(action);
		return b != null && (KeyState(b.keys[0], mode) || KeyState(b.keys[1], mode));
	}

	static float Amount(string action)
	{
		Binding b = Find(action);
		if (b == null)
			return 0f;
		return Math.Max(KeyAmount(b.keys[0]), KeyAmount(b.keys[1]));
	}

	static bool IsAxisKey(string key)
	{
		return key.EndsWith("+") || key.EndsWith("-");
	}

	static float KeyAmount(string key)
	{
		if (string.IsNullOrEmpty(key) || key == "None")
			return 0f;
		if (IsAxisKey(key)) {
			float v = Input.GetAxis(key.Substring(0, key.Length - 1));
			return Math.Min(1f, Math.Max(0f, key.EndsWith("+") ? v : -v));
		}
		return KeyState(key, 0) ? 1f : 0f;
	}

	static bool KeyState(string key, int mode)
	{
		if (string.IsNullOrEmpty(key) || key == "None")
			return false;
		if (IsAxisKey(key)) {
			// An axis counts as pressed past half way; down/up compare with the value seen on an earlier frame.
			AxisKeyState s;
			if (!axisKeys.TryGetValue(key, out s))
				axisKeys[key] = s = new AxisKeyState();
			if (s.frame != Time.frameCount) {
				s.before = s.now;
				s.now = KeyAmount(key) > 0.5f;
				s.frame = Time.frameCount;
			}
			return mode == 0 ? s.now : mode == 1 ? s.now && !s.before : !s.now && s.before;
		}
		if (key.Length == 6 && key.StartsWith("Mouse") && char.IsDigit(key[5])) {
			int button = key[5] - '0';
			return mode == 0 ? Input.GetMouseButton(button) : mode == 1 ? Input.GetMouseButtonDown(button) : Input.GetMouseButtonUp(button);
		}
		if (key.StartsWith("JoystickButton")) {
			string name = "joystick button " + key.Substring(14);
			return mode == 0 ? Input.GetKey(name) : mode == 1 ? Input.GetKeyDown(name) : Input.GetKeyUp(name);
		}
		KeyCode code;
		if (!Enum.TryParse(key, out code))
			return false;
		return mode == 0 ? Input.GetKey(code) : mode == 1 ? Input.GetKeyDown(code) : Input.GetKeyUp(code);
	}
}
