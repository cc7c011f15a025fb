// Stand-in for the Unity engine: UnityEngine.Random, backed by System.Random with a settable seed.
namespace UnityEngine
{
	public static class Random
	{
		static int current;
		static System.Random rng = new System.Random(0);

		// Setting the seed restarts the sequence, so runs repeat exactly.
		public static int seed
		{
			get { return current; }
			set { current = value; rng = new System.Random(value); }
		}

		// min inclusive, max inclusive.
		public static float Range(float min, float max)
		{
			float t = rng.Next(0, (1 << 24) + 1) / (float)(1 << 24);
			return min + (max - min) * t;
		}

		// min inclusive, max exclusive; min when max == min; swapped when max < min (then max stays exclusive).
		public static int Range(int min, int max)
		{
			if (max < min) return max + 1 + rng.Next(min - max);
			return max == min ? min : min + rng.Next(max - min);
		}
	}
}
