// Stands in for the engine's UnityEngine.Random: one seeded generator, so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		static int seedValue;
		static System.Random rng = new System.Random(0);

		public static int seed { get => seedValue; set => InitState(value); }
		public static void InitState(int seed) { seedValue = seed; rng = new System.Random(seed); }

		/// <summary>
		/// This never returns 1, and the float Range never returns its max, whereas Unity's
		/// versions include both.
		/// </summary>
		public static float value => (float)rng.NextDouble();
		public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * (float)rng.NextDouble();

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}
}
