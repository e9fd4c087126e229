// Stand-in for Unity's engine API (UnityEngine): Random, plain, over one shared System.Random.
namespace UnityEngine
{
	public static class Random
	{
		static int _seed = System.Environment.TickCount;
		static System.Random rng = new System.Random(_seed);

		/// <summary>Setting the seed restarts the sequence, so equal seeds give equal sequences.</summary>
		public static int seed {
			get { return _seed; }
			set { _seed = value; rng = new System.Random(value); }
		}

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

		/// <summary>Between 0 and 1, both included.</summary>
		public static float value { get { return Range(0f, 1f); } }
	}
}
