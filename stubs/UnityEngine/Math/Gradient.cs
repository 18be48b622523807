// Stand-in for UnityEngine's Gradient: colour and alpha keys evaluated by blending (or fixed steps).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct GradientColorKey
    {
        public Color color; public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha; public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public enum GradientMode { Blend = 0, Fixed = 1 }

    [Serializable]
    public class Gradient
    {
        [SerializeField] GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        [SerializeField] GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public GradientMode mode = GradientMode.Blend;

        public GradientColorKey[] colorKeys { get { return (GradientColorKey[])m_ColorKeys.Clone(); } set { m_ColorKeys = Sorted(value, k => k.time); } }
        public GradientAlphaKey[] alphaKeys { get { return (GradientAlphaKey[])m_AlphaKeys.Clone(); } set { m_AlphaKeys = Sorted(value, k => k.time); } }
        public void SetKeys(GradientColorKey[] c, GradientAlphaKey[] a) { colorKeys = c; alphaKeys = a; }

        static T[] Sorted<T>(T[] keys, Func<T, float> time) { var r = (T[])(keys ?? new T[0]).Clone(); Array.Sort(r, (x, y) => time(x).CompareTo(time(y))); return r; }

        public Color Evaluate(float time)
        {
            Color c = Sample(m_ColorKeys, time, k => k.time, k => (Vector4)k.color, Color.white);
            c.a = Sample(m_AlphaKeys, time, k => k.time, k => new Vector4(k.alpha, 0, 0, 0), Vector4.one).x;
            return c;
        }

        Vector4 Sample<T>(T[] keys, float t, Func<T, float> time, Func<T, Vector4> val, Vector4 none)
        {
            if (keys.Length == 0) return none;
            if (t <= time(keys[0])) return val(keys[0]);
            for (int i = 1; i < keys.Length; i++)
            {
                float t1 = time(keys[i]);
                if (t > t1) continue;
                if (mode == GradientMode.Fixed) return val(keys[i]);
                float t0 = time(keys[i - 1]);
                return Vector4.Lerp(val(keys[i - 1]), val(keys[i]), t1 > t0 ? (t - t0) / (t1 - t0) : 1f);
            }
            return val(keys[keys.Length - 1]);
        }
    }
}
