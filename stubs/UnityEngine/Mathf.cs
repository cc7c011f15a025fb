// Stand-in for the Unity engine: Mathf, float maths helpers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }

		// t is clamped to [0, 1].
		public static float Lerp(float a, float b, float t)
		{
			t = t < 0f ? 0f : (t > 1f ? 1f : t);
			return a + (b - a) * t;
		}
	}
}
