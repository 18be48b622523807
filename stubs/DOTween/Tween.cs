// Stand-in for DOTween's Tween/Tweener/Sequence: timelines advanced by the stand-in engine loop.
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        internal object id, target;
        internal float delay, duration, position;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool isIndependentUpdate, active = true, started, completed;
        internal TweenCallback onStart, onUpdate, onStepComplete, onComplete;

        internal Tween() { DOTween.Add(this); }

        // Total time of one run including delay; infinite loops count as endless.
        internal float FullDuration => loops < 0 ? float.MaxValue : delay + duration * loops;

        internal bool TargetGone => target is UnityEngine.Object o && o == null;

        // Moves the tween to `t` seconds since it began (delay included); false when its target is gone.
        internal bool Goto(float t)
        {
            if (!active || completed || t < delay) return true;
            if (TargetGone) return false;
            if (!started) { started = true; Startup(); onStart?.Invoke(); }
            float tt = t - delay;
            int done = duration <= 0 ? (loops < 0 ? 0 : loops) : (int)(tt / duration);
            if (loops >= 0 && done >= loops)
            {
                ApplyLoop(loops - 1, duration);
                if (!active) return true;
                while (completedLoops < loops) { completedLoops++; onStepComplete?.Invoke(); }
                completed = true;
                onUpdate?.Invoke();
                onComplete?.Invoke();
                return true;
            }
            while (completedLoops < done && active) { ApplyLoop(completedLoops, duration); completedLoops++; onStepComplete?.Invoke(); }
            if (!active) return true;
            ApplyLoop(done, tt - done * duration);
            if (active) onUpdate?.Invoke();
            return true;
        }

        internal virtual void Startup() { }
        internal abstract void ApplyLoop(int loop, float loopTime);

        /// <summary>
        /// A completed tween is always killed in this stub, since it has no SetAutoKill, unlike
        /// DOTween, which keeps a tween alive after completion when SetAutoKill(false) was set.
        /// </summary>
        internal void Advance(float dt)
        {
            position += dt;
            if (!Goto(position)) { Kill(); return; }
            if (completed) Kill();
        }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete && loops >= 0 && !completed) Goto(FullDuration);
            active = false;
        }
    }

    public abstract class Tweener : Tween
    {
        // Eased fraction of one loop, with Yoyo running odd loops backwards.
        internal float Fraction(int loop, float loopTime)
        {
            float f = duration <= 0 ? 1f : System.Math.Clamp(loopTime / duration, 0f, 1f);
            if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1f - f;
            return Core.EaseCurve.Evaluate(ease, f);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        readonly HashSet<int> fired = new HashSet<int>();
        float lastStart;
        int currentLoop;

        public Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t) { lastStart = duration; return Insert(duration, t); }
        public Sequence Join(Tween t) => Insert(lastStart, t);
        /// <summary>
        /// Insert is private in this stub, unlike DOTween, where Sequence.Insert is public.
        /// </summary>
        Sequence Insert(float at, Tween t)
        {
            DOTween.Remove(t);
            items.Add((at, t, null));
            duration = System.Math.Max(duration, at + t.FullDuration);
            return this;
        }

        public Sequence AppendInterval(float interval) { lastStart = duration; duration += interval; return this; }
        public Sequence AppendCallback(TweenCallback callback) { lastStart = duration; items.Add((duration, null, callback)); return this; }

        internal override void ApplyLoop(int loop, float loopTime)
        {
            if (loop != currentLoop)
            {
                currentLoop = loop;
                fired.Clear();
                foreach (var it in items) if (it.tween != null) { it.tween.completed = false; it.tween.completedLoops = 0; }
            }
            for (int i = 0; i < items.Count; i++)
            {
                var it = items[i];
                if (!active) return;
                if (loopTime < it.at) continue;
                if (it.callback != null) { if (fired.Add(i)) it.callback(); }
                else if (!it.tween.Goto(System.Math.Min(loopTime - it.at, it.tween.FullDuration))) { Kill(); return; }
            }
        }
    }
}
