// Stand-in for UnityEngine's ParticleSystem: play state and module settings, with emission and lifetimes timed by the clock; nothing is simulated or drawn.
using System;

namespace UnityEngine
{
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
        public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; curveMultiplier = 1f; curveMin = curveMax = null; }
        public MinMaxCurve(float multiplier, AnimationCurve curve) { mode = ParticleSystemCurveMode.Curve; curveMultiplier = multiplier; curveMax = curve; curveMin = null; constantMin = constantMax = 0f; }
        public float constant { get { return constantMax; } set { constantMax = value; } }
        public AnimationCurve curve { get { return curveMax; } set { curveMax = value; } }
        public float Evaluate(float time) => Evaluate(time, 1f);
        public float Evaluate(float time, float lerpFactor)
        {
            switch (mode)
            {
                case ParticleSystemCurveMode.Constant: return constantMax;
                case ParticleSystemCurveMode.TwoConstants: return Mathf.Lerp(constantMin, constantMax, lerpFactor);
                case ParticleSystemCurveMode.Curve: return curveMax != null ? curveMax.Evaluate(time) * curveMultiplier : 0f;
                default: return Mathf.Lerp(curveMin != null ? curveMin.Evaluate(time) : 0f, curveMax != null ? curveMax.Evaluate(time) : 0f, lerpFactor) * curveMultiplier;
            }
        }
        internal float Max => mode == ParticleSystemCurveMode.Constant || mode == ParticleSystemCurveMode.TwoConstants ? Math.Max(constantMin, constantMax) : curveMultiplier * Math.Max(CurveMax(curveMin), CurveMax(curveMax));
        static float CurveMax(AnimationCurve c) { float m = 0f; if (c != null) foreach (var k in c.keys) m = Math.Max(m, k.value); return m; }
        public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
    }

    [Serializable]
    public struct MinMaxGradient
    {
        public ParticleSystemGradientMode mode;
        public Color colorMin, colorMax;
        public Gradient gradientMin, gradientMax;
        public MinMaxGradient(Color color) { mode = ParticleSystemGradientMode.Color; colorMin = colorMax = color; gradientMin = gradientMax = null; }
        public MinMaxGradient(Color min, Color max) { mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = max; gradientMin = gradientMax = null; }
        public MinMaxGradient(Gradient gradient) { mode = ParticleSystemGradientMode.Gradient; gradientMax = gradient; gradientMin = null; colorMin = colorMax = Color.white; }
        public Color color { get { return colorMax; } set { colorMax = value; } }
        public Gradient gradient { get { return gradientMax; } set { gradientMax = value; } }
        public Color Evaluate(float time) => Evaluate(time, 1f);
        public Color Evaluate(float time, float lerpFactor)
        {
            switch (mode)
            {
                case ParticleSystemGradientMode.Color: return colorMax;
                case ParticleSystemGradientMode.TwoColors: return Color.Lerp(colorMin, colorMax, lerpFactor);
                case ParticleSystemGradientMode.Gradient: case ParticleSystemGradientMode.RandomColor: return gradientMax != null ? gradientMax.Evaluate(time) : Color.white;
                default: return Color.Lerp(gradientMin != null ? gradientMin.Evaluate(time) : Color.white, gradientMax != null ? gradientMax.Evaluate(time) : Color.white, lerpFactor);
            }
        }
        public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
    }

    public class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 5f, m_SimulationSpeed = 1f, m_StartSizeMultiplier = 1f;
        [SerializeField] bool m_Loop = true, m_PlayOnAwake = true, m_EmissionEnabled = true;
        [SerializeField] MinMaxGradient m_StartColor = new MinMaxGradient(Color.white);
        [SerializeField] MinMaxCurve m_StartSize = new MinMaxCurve(1f), m_StartLifetime = new MinMaxCurve(5f), m_RateOverTime = new MinMaxCurve(10f);

        [NonSerialized] bool m_Playing, m_Paused, m_Emitting;
        [NonSerialized] float m_Start, m_StopAt, m_PausedAt, m_LastEmitEnd = float.NegativeInfinity;

        static float Now => Time.time;
        float Elapsed => ((m_Paused ? m_PausedAt : Now) - m_Start) * m_SimulationSpeed;
        float Lifetime => m_StartLifetime.Max;

        protected internal override void OnStandInEnable() { if (m_PlayOnAwake) Play(false); }
        protected internal override void OnStandInDisable() { Stop(false, ParticleSystemStopBehavior.StopEmittingAndClear); }

        public struct MainModule
        {
            readonly ParticleSystem p;
            internal MainModule(ParticleSystem p) { this.p = p; }
            public float duration { get { return p.m_Duration; } set { p.m_Duration = value; } }
            public bool loop { get { return p.m_Loop; } set { p.m_Loop = value; } }
            public bool playOnAwake { get { return p.m_PlayOnAwake; } set { p.m_PlayOnAwake = value; } }
            public float simulationSpeed { get { return p.m_SimulationSpeed; } set { p.m_SimulationSpeed = value; } }
            public MinMaxGradient startColor { get { return p.m_StartColor; } set { p.m_StartColor = value; } }
            public MinMaxCurve startSize { get { return p.m_StartSize; } set { p.m_StartSize = value; } }
            public float startSizeMultiplier { get { return p.m_StartSizeMultiplier; } set { p.m_StartSizeMultiplier = value; } }
            public MinMaxCurve startLifetime { get { return p.m_StartLifetime; } set { p.m_StartLifetime = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem p;
            internal EmissionModule(ParticleSystem p) { this.p = p; }
            public bool enabled { get { return p.m_EmissionEnabled; } set { p.m_EmissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return p.m_RateOverTime; } set { p.m_RateOverTime = value; } }
        }

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        public bool isPlaying => m_Playing && !m_Paused && IsAlive(false);
        public bool isPaused => m_Paused;
        public bool isStopped => !m_Playing && !IsAlive(false);
        public float time { get { float e = Math.Max(0f, Elapsed); return m_Loop && m_Duration > 0f ? e % m_Duration : Math.Min(e, m_Duration); } set { m_Start = (m_Paused ? m_PausedAt : Now) - value / Math.Max(1e-6f, m_SimulationSpeed); } }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            if (m_Paused) { m_Start += Now - m_PausedAt; m_Paused = false; }
            else if (!m_Playing || !m_Emitting) { m_Start = Now; m_Playing = true; m_Emitting = true; m_StopAt = float.PositiveInfinity; }
            if (withChildren) foreach (var c in Children()) c.Play(false);
        }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            if (m_Playing && m_Emitting) { m_Emitting = false; m_StopAt = m_Loop ? Now : Math.Min(Now, m_Start + m_Duration / Math.Max(1e-6f, m_SimulationSpeed)); }
            m_Paused = false;
            if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) { m_Playing = false; Clear(false); }
            if (withChildren) foreach (var c in Children()) c.Stop(false, stopBehavior);
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            if (m_Playing && !m_Paused) { m_Paused = true; m_PausedAt = Now; }
            if (withChildren) foreach (var c in Children()) c.Pause(false);
        }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren)
        {
            m_LastEmitEnd = float.NegativeInfinity;
            if (!m_Emitting) m_Playing = false;
            if (withChildren) foreach (var c in Children()) c.Clear(false);
        }
        public void Emit(int count) { if (count > 0) m_LastEmitEnd = Now + Lifetime / Math.Max(1e-6f, m_SimulationSpeed); }

        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren)
        {
            bool alive = Now < m_LastEmitEnd;
            if (m_Playing)
            {
                if (m_Paused || (m_Emitting && m_Loop)) alive = true;
                else
                {
                    float emitEnd = m_Emitting ? m_Start + m_Duration / Math.Max(1e-6f, m_SimulationSpeed) : m_StopAt;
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
