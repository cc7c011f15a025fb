// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUILayout, styles, skins, Event, GUITexture). Nothing is drawn.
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

	// Layout controls have no rect here, so their buttons are never hit; a text field gives back its text.
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return false; }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return text; }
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
