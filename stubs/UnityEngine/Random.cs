// Stand-in for Unity's engine (UnityEngine): Random, seeded with 0 at every start, so a run repeats.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random(0);

		internal static void Reseed() { rng = new System.Random(0); }

		/// <summary>The top is excluded; an empty range gives min.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

		/// <summary>Both ends are included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static float value { get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); } }
	}
}
