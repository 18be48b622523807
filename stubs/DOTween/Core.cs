// Stand-in for DOTween's DG.Tweening.Core: getter/setter delegates, the value tweener and the ease curves.
using System;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> fixEnd;
        readonly T endSet;
        T start, end;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> fixEnd = null)
        {
            this.getter = getter; this.setter = setter; endSet = endValue; this.duration = duration; this.lerp = lerp; this.fixEnd = fixEnd;
        }

        internal override void Startup()
        {
            start = getter();
            end = fixEnd != null ? fixEnd(start, endSet) : endSet;
        }

        // Incremental loops move start and end on by the whole change each loop.
        internal override void ApplyLoop(int loop, float loopTime)
        {
            float f = Fraction(loop, loopTime);
            setter(lerp(start, end, loopType == LoopType.Incremental ? loop + f : f));
        }
    }

    internal static class EaseCurve
    {
        // Enum order after Linear is families of In/Out/InOut (Sine, Quad, Cubic, Quart, Quint, Expo, Circ, Elastic, Back, Bounce).
        internal static float Evaluate(Ease ease, float t)
        {
            if (ease <= Ease.Linear || ease > Ease.InOutBounce) return t;
            int family = ((int)ease - 2) / 3, kind = ((int)ease - 2) % 3;
            if (kind == 0) return In(family, t);
            if (kind == 1) return 1f - In(family, 1f - t);
            return t < 0.5f ? In(family, t * 2f) / 2f : 1f - In(family, 2f - t * 2f) / 2f;
        }

        static float In(int family, float t)
        {
            switch (family)
            {
                case 0: return 1f - MathF.Cos(t * MathF.PI / 2f);
                case 1: return t * t;
                case 2: return t * t * t;
                case 3: return t * t * t * t;
                case 4: return t * t * t * t * t;
                case 5: return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
                case 6: return 1f - MathF.Sqrt(1f - t * t);
                case 7: return t <= 0f || t >= 1f ? t : -MathF.Pow(2f, 10f * t - 10f) * MathF.Sin((t * 10f - 10.75f) * 2f * MathF.PI / 3f);
                case 8: return t * t * (2.70158f * t - 1.70158f);
                default: return 1f - OutBounce(1f - t);
            }
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d; return n * t * t + 0.984375f;
        }
    }
}
