// Stand-in for DOTween's DOTween/DOVirtual statics and tween settings: the active tween list, run by StandIn.EngineLoop.TweenUpdate.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins;

namespace DG.Tweening
{
    /// <summary>
    /// Only the Sine through Circ families are defined here, unlike DOTween, whose Ease also has
    /// the Elastic, Back, Bounce and Flash curves.
    /// </summary>
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            tweens.Add(t);
            StandIn.EngineLoop.TweenUpdate -= Update;
            StandIn.EngineLoop.TweenUpdate += Update;
            StandIn.EngineLoop.Resetting -= tweens.Clear;
            StandIn.EngineLoop.Resetting += tweens.Clear;
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        // A tween made since the last update gets its first step here, delay first. As in DOTween's safe mode, a tween
        // whose update throws is reported and killed, and the others go on.
        static void Update()
        {
            foreach (var t in tweens.ToArray())
                if (t.active)
                    try { t.Advance(t.isIndependentUpdate ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime); }
                    catch (System.Exception ex) { UnityEngine.Debug.LogWarning("DOTween safe mode: a tween's update threw and the tween was killed: " + ex.Message); t.Kill(); }
            tweens.RemoveAll(t => !t.active);
        }

        public static Sequence Sequence() => new Sequence();

        /// <summary>
        /// Only the float overload of To exists in this stub, unlike DOTween, which also has
        /// overloads for vectors, colors and other value types.
        /// </summary>
        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => new TweenerCore<float>(getter, setter, endValue, duration, ValueLerp.Float);

        public static int Kill(object targetOrId, bool complete = false)
            => KillWhere(t => Equals(t.id, targetOrId) || Equals(t.target, targetOrId), complete);

        public static int KillAll(bool complete = false) => KillWhere(t => true, complete);

        internal static int KillWhere(System.Predicate<Tween> match, bool complete)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && match(t)) { t.Kill(complete); n++; }
            return n;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence().AppendInterval(delay);
            s.onStepComplete = callback;
            s.isIndependentUpdate = ignoreTimeScale;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}

namespace DG.Tweening.Plugins
{
    using UnityEngine;

    // Unclamped interpolation per value type (fractions above 1 carry incremental loops on).
    public static class ValueLerp
    {
        public static float Float(float a, float b, float t) => a + (b - a) * t;
        public static Vector2 Vector2(Vector2 a, Vector2 b, float t) => a + (b - a) * t;
        public static Vector3 Vector3(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public static Color Color(Color a, Color b, float t) => a + (b - a) * t;

        // RotateMode.Fast: each axis turns the short way round.
        public static Vector3 ShortestEuler(Vector3 start, Vector3 end)
        {
            float Near(float s, float e) { float d = (e - s) % 360f; if (d > 180f) d -= 360f; else if (d < -180f) d += 360f; return s + d; }
            return new Vector3(Near(start.x, end.x), Near(start.y, end.y), Near(start.z, end.z));
        }
    }
}
