// Stand-in for the Visage face-tracker plug-in (built into Game, beside its TrackStatus fragment in src): no tracker device here; action-unit values come from a test, bindings drive blend shapes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Visage
{
    /// <summary>
    /// Each Update a binding maps its tracked action unit from Limits to 0..1, flips it if
    /// Inverted, averages the last FilterWindowSize values, keeps FilterConstant of the previous
    /// value and sets each target blend shape to the result × both weights × 100.
    /// </summary>
    [Serializable]
    public class ActionUnitData
    {
        public string Name;
        public float Value;
    }

    public class VisageTracker : MonoBehaviour
    {
        public bool isTracking = true;
        public TrackStatus TrackerStatus;
        public int ImageWidth;
        public int ImageHeight;
        public Texture Frame;
        public ActionUnitData[] ActionUnits = new ActionUnitData[0];

        internal virtual void Start() { }
        internal virtual void Update() { }
        internal virtual void OnGUI() { }

        public bool TryGetActionUnit(string name, out float value)
        {
            foreach (var au in ActionUnits)
                if (au != null && au.Name == name) { value = au.Value; return true; }
            value = 0f;
            return false;
        }
    }

    [Serializable]
    public class ActionUnitBindingTarget
    {
        public SkinnedMeshRenderer Renderer;
        public int BlendshapeIndex;
        public float Weight = 1f;
    }

    public class ActionUnitBinding : MonoBehaviour
    {
        public string Name;
        public VisageTracker Tracker;
        public string ActionUnitName;
        public Vector2 Limits = new Vector2(0f, 1f);
        public bool Inverted;
        public float Weight = 1f;
        public int FilterWindowSize = 1;
        public float FilterConstant;
        public ActionUnitBindingTarget[] Targets = new ActionUnitBindingTarget[0];
        public float NormalizedValue { get; private set; }

        readonly Queue<float> _history = new Queue<float>();

        void Update()
        {
            if (Tracker == null || !Tracker.isTracking || !Tracker.TryGetActionUnit(ActionUnitName, out float raw)) return;
            float v = Limits.y > Limits.x ? Mathf.Clamp01((raw - Limits.x) / (Limits.y - Limits.x)) : 0f;
            if (Inverted) v = 1f - v;
            _history.Enqueue(v);
            while (_history.Count > Mathf.Max(1, FilterWindowSize)) _history.Dequeue();
            float avg = 0f;
            foreach (var h in _history) avg += h;
            avg /= _history.Count;
            NormalizedValue = Mathf.Lerp(avg, NormalizedValue, Mathf.Clamp01(FilterConstant));
            foreach (var t in Targets)
                if (t != null && t.Renderer != null)
                    t.Renderer.SetBlendShapeWeight(t.BlendshapeIndex, NormalizedValue * Weight * t.Weight * 100f);
        }
    }
}
