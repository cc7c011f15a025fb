// Stand-in for the Unity engine: TouchScreenKeyboard, an on-screen keyboard whose state tests set.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool done { get; set; }
		public bool wasCanceled { get; set; }

		public static TouchScreenKeyboard Open(string text)
		{
			return new TouchScreenKeyboard { text = text };
		}
	}
}
