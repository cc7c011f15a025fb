// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUILayout, styles, skins, Event, GUITexture). Nothing is drawn;
// layout buttons answer a click.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static Matrix4x4 m = Matrix4x4.identity;

		public static Matrix4x4 matrix { get { return m; } set { m = value; } }
		public static GUISkin skin { get; set; }

		public static void DrawTexture(Rect position, Texture image) { }
	}

	public sealed class GUILayoutOption { }

	// Lays the layout controls out in their area, through GUI.matrix: one under another in an area, a vertical group
	// or a scroll view (as wide as it), side by side in a horizontal group (as wide as their text); each control is
	// one line high. A button is pressed on the frame the left mouse button goes down over it, and a press is used up
	// by the first button that takes it, as Unity's GUI events are. A text field gives back its text.
	public static class GUILayout
	{
		const float LineHeight = 20f, CharWidth = 8f, Padding = 16f;

		sealed class Group
		{
			public float x, y, width, used, across;
			public bool horizontal;
		}

		static readonly Stack<Group> groups = new Stack<Group>();
		static int pressedFrame = -1;

		// Stand-in only: the buttons of the last layout pass by their text, as rects in screen pixels with y up (as
		// Input.mousePosition), so a test can point the mouse at one as a player would.
		public static readonly List<KeyValuePair<string, Rect>> Buttons = new List<KeyValuePair<string, Rect>>();

		public static void BeginArea(Rect screenRect)
		{
			// An area inside another is placed in it.
			if (groups.Count == 0) {
				Buttons.Clear();
			} else {
				screenRect.x += groups.Peek().x;
				screenRect.y += groups.Peek().y;
			}
			groups.Push(new Group { x = screenRect.x, y = screenRect.y, width = screenRect.width });
		}
		public static void EndArea() { groups.Pop(); }
		public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) { Begin(true); }
		public static void EndHorizontal() { End(); }
		public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) { Begin(false); }
		public static void EndVertical() { End(); }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { Begin(false); return scrollPosition; }
		public static void EndScrollView() { End(); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Control(text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			Rect rect = Control(text);
			Vector3 min = GUI.matrix.MultiplyPoint3x4(new Vector3(rect.xMin, rect.yMax, 0f));
			Vector3 max = GUI.matrix.MultiplyPoint3x4(new Vector3(rect.xMax, rect.yMin, 0f));
			Buttons.Add(new KeyValuePair<string, Rect>(text, Rect.MinMaxRect(min.x, Screen.height - min.y, max.x, Screen.height - max.y)));
			if (pressedFrame == Time.frameCount || !Input.GetMouseButtonDown(0)
				|| !rect.Contains(GUIUtility.ScreenToGUIPoint(Event.current.mousePosition))) {
				return false;
			}
			pressedFrame = Time.frameCount;
			return true;
		}
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { Control(text); return text; }

		static void Begin(bool horizontal)
		{
			Group parent = groups.Peek();
			Rect at = Place(parent, parent.horizontal ? 0f : parent.width, 0f);
			groups.Push(new Group { x = at.x, y = at.y, width = parent.horizontal ? 0f : parent.width, horizontal = horizontal });
		}

		static void End()
		{
			Group group = groups.Pop();
			// The group already holds its place at the parent's cursor; it now takes up its content's size there.
			Take(groups.Peek(), group.horizontal ? group.used : group.width, group.horizontal ? group.across : group.used);
		}

		static Rect Control(string text)
		{
			Group group = groups.Peek();
			Rect rect = Place(group, group.horizontal ? text.Length * CharWidth + Padding : group.width, LineHeight);
			Take(group, rect.width, rect.height);
			return rect;
		}

		// Moves the group's cursor past something of this size at it.
		static void Take(Group group, float width, float height)
		{
			group.used += group.horizontal ? width : height;
			group.across = Math.Max(group.across, group.horizontal ? height : width);
		}

		// The rect of a control of this size at the group's cursor.
		static Rect Place(Group group, float width, float height)
		{
			return group.horizontal ? new Rect(group.x + group.used, group.y, width, height) : new Rect(group.x, group.y + group.used, width, height);
		}
	}

	public class GUIStyle
	{
		public string name { get; set; }

		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class GUISkin : ScriptableObject { }

	public static class GUIUtility
	{
		// Undoes GUI.matrix.
		public static Vector2 ScreenToGUIPoint(Vector2 screenPoint)
		{
			Vector3 p = GUI.matrix.inverse.MultiplyPoint3x4(screenPoint);
			return new Vector2(p.x, p.y);
		}
	}

	// The current GUI event; its mouse position is Input.mousePosition with y measured from the top of the screen.
	public class Event
	{
		public static Event current
		{
			get
			{
				Vector3 mp = Input.mousePosition;
				return new Event { mousePosition = new Vector2(mp.x, Screen.height - mp.y) };
			}
		}

		public Vector2 mousePosition { get; set; }
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }
	}
}
