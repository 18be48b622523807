// Stand-in for PKit's MinMax values: a value clamped to [min, max]; the Event kinds raise events on a real change.
using System;
using UnityEngine;

[Serializable]
public class MinMaxFloat
{
    [SerializeField] protected float _min, _max, _value;

    public MinMaxFloat(float min, float max, float value) { _min = min; _max = max; _value = Clamp(value); }

    protected float Clamp(float v) => v < _min ? _min : v > _max ? _max : v;

    public float min { get => _min; set { _min = value; this.value = _value; } }
    public float max { get => _max; set { _max = value; this.value = _value; } }
    public virtual float value { get => _value; set => _value = Clamp(value); }
    public float percentage => _max == _min ? 1f : (_value - _min) / (_max - _min);
    public float randomValue => UnityEngine.Random.Range(_min, _max);
    public float GetPercent(float percent) => _min + (_max - _min) * percent;
    public void SetToMin() => value = _min;
    public void SetToMax() => value = _max;
    public void ExtendToValue(float v) { _min = Math.Min(_min, v); _max = Math.Max(_max, v); }
    public void SetToPercent(float percent) => value = GetPercent(percent);
}

[Serializable]
public class MinMaxInt
{
    [SerializeField] protected int _min, _max, _value;

    public MinMaxInt(int min, int max, int value) { _min = min; _max = max; _value = Clamp(value); }

    protected int Clamp(int v) => v < _min ? _min : v > _max ? _max : v;

    public int min { get => _min; set { _min = value; this.value = _value; } }
    public int max { get => _max; set { _max = value; this.value = _value; } }
    public virtual int value { get => _value; set => _value = Clamp(value); }
    public float percentage => _max == _min ? 1f : (_value - _min) / (float)(_max - _min);
    public void SetToMin() => value = _min;
    public void SetToMax() => value = _max;
    public void ExtendToValue(int v) { _min = Math.Min(_min, v); _max = Math.Max(_max, v); }
}

[Serializable]
public class MinMaxEventFloat : MinMaxFloat
{
    public event Action OnValueChanged, OnValueIncrease, OnValueDecrease, OnValueMin, OnValueBelowHalf;
    public float previousValue { get; private set; }

    public MinMaxEventFloat(float min, float max, float value) : base(min, max, value) { previousValue = _value; }

    public override float value
    {
        get => _value;
        set
        {
            float old = _value, oldPct = percentage;
            _value = Clamp(value);
            if (_value == old) return;
            previousValue = old;
            OnValueChanged?.Invoke();
            if (_value > old) OnValueIncrease?.Invoke(); else OnValueDecrease?.Invoke();
            if (oldPct >= 0.5f && percentage < 0.5f) OnValueBelowHalf?.Invoke();
            if (_value == _min) OnValueMin?.Invoke();
        }
    }
}

namespace PKit
{
    [Serializable]
    public class MinMaxEventInt : MinMaxInt
    {
        public event Action OnValueChanged, OnValueIncrease;
        public int previousValue { get; private set; }

        public MinMaxEventInt(int min, int max, int value) : base(min, max, value) { previousValue = _value; }

        public override int value
        {
            get => _value;
            set
            {
                int old = _value;
                _value = Clamp(value);
                if (_value == old) return;
                previousValue = old;
                OnValueChanged?.Invoke();
                if (_value > old) OnValueIncrease?.Invoke();
            }
        }
    }
}
