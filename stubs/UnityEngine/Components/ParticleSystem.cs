// Stand-in for UnityEngine's ParticleSystem: play state and module settings, with emission and lifetimes timed by the clock; nothing is simulated or drawn.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Play, Stop, Pause and Clear only change flags and clock times, passing on to every
    /// ParticleSystem below in the hierarchy when asked. IsAlive then works out from Time.time,
    /// duration, simulation speed and the largest start lifetime whether particles would still
    /// remain, instead of counting live particles as Unity does.
    /// </summary>
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    [Serializable]
    public struct MinMaxCurve
    {
        public ParticleSystemCurveMode mode;
        public float curveMultiplier, constantMin, constantMax;
        public AnimationCurve curveMin, curveMax;
        public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; constantMin = constantMax = constant; curveMultiplier = 1f; curveMin = curveMax = null; }
        internal float Max => mode == ParticleSystemCurveMode.Constant || mode == ParticleSystemCurveMode.TwoConstants ? Math.Max(constantMin, constantMax) : curveMultiplier * Math.Max(CurveMax(curveMin), CurveMax(curveMax));
        static float CurveMax(AnimationCurve c) { float m = 0f; if (c != null) foreach (var k in c.keys) m = Math.Max(m, k.value); return m; }
    }

    [Serializable]
    public struct MinMaxGradient
    {
        public ParticleSystemGradientMode mode;
        public Color colorMin, colorMax;
        public Gradient gradientMin, gradientMax;
        public MinMaxGradient(Color color) { mode = ParticleSystemGradientMode.Color; colorMin = colorMax = color; gradientMin = gradientMax = null; }
        public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
    }

    public class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 5f, m_SimulationSpeed = 1f, m_StartSizeMultiplier = 1f;
        [SerializeField] bool m_Loop = true, m_PlayOnAwake = true;
        [SerializeField] MinMaxGradient m_StartColor = new MinMaxGradient(Color.white);
        [SerializeField] MinMaxCurve m_StartLifetime = new MinMaxCurve(5f);

        [NonSerialized] bool m_Playing, m_Paused, m_Emitting;
        [NonSerialized] float m_Start, m_StopAt, m_PausedAt;

        static float Now => Time.time;
        float Lifetime => m_StartLifetime.Max;

        protected internal override void OnStandInEnable() { if (m_PlayOnAwake) Play(false); }
        protected internal override void OnStandInDisable() { Stop(false, ParticleSystemStopBehavior.StopEmittingAndClear); }

        public struct MainModule
        {
            readonly ParticleSystem p;
            internal MainModule(ParticleSystem p) { this.p = p; }
            public MinMaxGradient startColor { get { return p.m_StartColor; } set { p.m_StartColor = value; } }
            public float startSizeMultiplier { get { return p.m_StartSizeMultiplier; } set { p.m_StartSizeMultiplier = value; } }
        }

        public MainModule main => new MainModule(this);

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            if (m_Paused) { m_Start += Now - m_PausedAt; m_Paused = false; }
            else if (!m_Playing || !m_Emitting) { m_Start = Now; m_Playing = true; m_Emitting = true; m_StopAt = float.PositiveInfinity; }
            if (withChildren) foreach (var c in Children()) c.Play(false);
        }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            if (m_Playing && m_Emitting) { m_Emitting = false; m_StopAt = m_Loop ? Now : Math.Min(Now, m_Start + m_Duration / Math.Max(1e-6f, m_SimulationSpeed)); }
            m_Paused = false;
            if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) { m_Playing = false; Clear(false); }
            if (withChildren) foreach (var c in Children()) c.Stop(false, stopBehavior);
        }
        public void Pause(bool withChildren)
        {
            if (m_Playing && !m_Paused) { m_Paused = true; m_PausedAt = Now; }
            if (withChildren) foreach (var c in Children()) c.Pause(false);
        }
        public void Clear(bool withChildren)
        {
            if (!m_Emitting) m_Playing = false;
            if (withChildren) foreach (var c in Children()) c.Clear(false);
        }

        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren)
        {
            bool alive = false;
            if (m_Playing)
            {
                if (m_Paused || (m_Emitting && m_Loop)) alive = true;
                else
                {
                    float emitEnd = m_Emitting ? m_Start + m_Duration / Math.Max(1e-6f, m_SimulationSpeed) : m_StopAt;
                    // Example: started at 2 s with duration 5, speed 1 and lifetime 5, a
                    // non-looping system stays alive until 12 s; a stopped one stays alive until
                    // its stop time plus 5.
                    alive |= Now < emitEnd + Lifetime / Math.Max(1e-6f, m_SimulationSpeed);
                }
            }
            if (!alive && withChildren) foreach (var c in Children()) if (c.IsAlive(false)) return true;
            return alive;
        }

        ParticleSystem[] Children()
        {
            var all = GetComponentsInChildren<ParticleSystem>(true);
            return Array.FindAll(all, c => !ReferenceEquals(c, this));
        }
    }
}
