// Stand-in for Unity's Random: Range with Unity's bounds (int max exclusive, float max inclusive), from a fixed seed.
namespace UnityEngine
{
	public static class Random
	{
		/// <summary>
		/// Fixed seed gives the same numbers each run; Unity seeds randomly at startup.
		/// </summary>
		static System.Random rng = new System.Random(12345);

		public static void InitState(int seed) => rng = new System.Random(seed);

		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;

		public static float Range(float min, float max) => min + (max - min) * (rng.Next(0x1000001) / (float)0x1000000);

		public static float RandomRange(float min, float max) => Range(min, max);
	}
}
