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
        // Enum order after Linear is families of In/Out/InOut (Sine, Quad, Cubic, Quart, Quint, Expo, Circ).
        internal static float Evaluate(Ease ease, float t)
        {
            if (ease <= Ease.Linear) return t;
            int family = ((int)ease - 2) / 3, kind = ((int)ease - 2) % 3;
            if (kind == 0) return In(family, t);
            if (kind == 1) return 1f - In(family, 1f - t);
            return t < 0.5f ? In(family, t * 2f) / 2f : 1f - In(family, 2f - t * 2f) / 2f;
        }

        /// <summary>
        /// Every family from 6 up takes the circular curve; DOTween's own Elastic, Back and Bounce
        /// eases have distinct shapes this stub does not give.
        /// </summary>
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
                default: return 1f - MathF.Sqrt(1f - t * t);
            }
        }
    }
}
