// Stand-in for Unity's Mathf and Random (UnityEngine): float math and a seedable random source.
using System;

namespace UnityEngine {
	public static class Mathf {
		public const float PI = (float)Math.PI;
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Pow(float a, float b) { return (float)Math.Pow(a, b); }
		public static float Sin(float v) { return (float)Math.Sin(v); }
		public static float Cos(float v) { return (float)Math.Cos(v); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static int seed {
			set { rng = new System.Random(value); }
		}
		// Integer range: max exclusive (min when max <= min), as in Unity.
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		// Float range: both ends inclusive.
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		internal static void Reset() { rng = new System.Random(); }
	}
}
