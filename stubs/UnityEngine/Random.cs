// Stand-in for Unity's engine API (UnityEngine): Random, plain, over one shared System.Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random(System.Environment.TickCount);

		/// <summary>Between min and max, both included.</summary>
		public static float Range(float min, float max) {
			float t = rng.Next(0x1000001) / (float)0x1000000;
			return min + (max - min) * t;
		}

		/// <summary>From min (included) to max (excluded); min when max &lt;= min.</summary>
		public static int Range(int min, int max) {
			if (max <= min) return min;
			return rng.Next(min, max);
		}
	}
}
