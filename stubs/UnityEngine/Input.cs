// Stand-in for the Unity engine: Input, whose state the host and tests set (Set* are stand-in-only).
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static readonly List<string> pressOrder = new List<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] touchList = new Touch[0];
		static Vector3 mouse;

		// Stand-in-only setters; Down/Up show on the next frame.
		public static void SetMousePosition(Vector3 position) { mouse = position; }
		public static void SetMouseButton(int button, bool isDown) { SetKey("mouse " + button, isDown); }
		public static void SetKey(KeyCode key, bool isDown) { SetKey(key.ToString(), isDown); }
		public static void SetKey(string name, bool isDown)
		{
			string n = Name(name);
			if (!isDown) held.Remove(n);
			else if (held.Add(n)) pressOrder.Add(n);
		}
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetTouches(params Touch[] touches) { touchList = touches ?? new Touch[0]; }

		internal static void NextFrame()
		{
			down = new HashSet<string>(held); down.ExceptWith(before);
			up = new HashSet<string>(before); up.ExceptWith(held);
			before = new HashSet<string>(held);
			pressOrder.RemoveAll(n => !down.Contains(n));
		}
		internal static void Clear()
		{
			held.Clear(); before.Clear(); down.Clear(); up.Clear(); pressOrder.Clear(); axes.Clear();
			touchList = new Touch[0];
			mouse = Vector3.zero;
		}

		// Unity's key names: "a", "1", "up", "space", "left shift", "mouse 0"; KeyCode names map onto them.
		static string Name(string key)
		{
			if (key.StartsWith("Alpha") && key.Length == 6) return key.Substring(5);
			if (key.EndsWith("Arrow")) key = key.Substring(0, key.Length - 5);
			return Regex.Replace(key.Trim(), "(?<=[a-z])(?=[A-Z0-9])", " ").ToLowerInvariant();
		}

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool anyKey { get { return held.Count > 0; } }
		public static string inputString
		{
			get
			{
				StringBuilder s = new StringBuilder();
				foreach (string n in pressOrder)
					if (down.Contains(n) && (n.Length == 1 || n == "space")) s.Append(n.Length == 1 ? n : " ");
				return s.ToString();
			}
		}

		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		/// <summary>
		/// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis
		/// not set up in the Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		/// <summary>
		/// This stub returns the same value as GetAxis, which does no smoothing here, whereas
		/// Unity's GetAxis smooths keyboard input and GetAxisRaw does not.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		/// <summary>
		/// This stub reads the button name as a key name, while Unity looks it up among the Input
		/// Manager's virtual buttons.
		/// </summary>
		public static bool GetButton(string buttonName) { return GetKey(buttonName); }

		public static bool GetKey(string name) { return held.Contains(Name(name)); }
		public static bool GetKeyDown(string name) { return down.Contains(Name(name)); }
		public static bool GetKeyUp(string name) { return up.Contains(Name(name)); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString()); }
		public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse " + button); }
	}
}
