// Stand-in for UnityEngine's Random: a seedable pseudo-random source with Unity's Range rules (int max exclusive, float max inclusive).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();
        static int seedValue;

        /// <summary>
        /// The same seed yields a different sequence than in Unity, since the numbers come from
        /// System.Random, not Unity's own generator, so seeded tests only repeat within this stub.
        /// </summary>
        public static void InitState(int seed) { seedValue = seed; rng = new System.Random(seed); }

        public static float value => (float)(rng.Next(0, 16777217) / 16777216.0);
        public static float Range(float min, float max) => min + (max - min) * value;
        public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min > max ? max + 1 + rng.Next(0, min - max) : min;

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f), t = Range(0f, 2f * Mathf.PI), s = (float)Math.Sqrt(1f - z * z);
                return new Vector3(s * (float)Math.Cos(t), s * (float)Math.Sin(t), z);
            }
        }
    }
}
