// Stand-in for PKit's small helpers: WeightedList, UtilityMath, Interpolate, yield instructions and extensions.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WeightedList<T>
{
    readonly List<T> items = new List<T>();
    readonly List<float> weights = new List<float>();

    public void Add(T item, float weight) { items.Add(item); weights.Add(weight); }
    public void Add(T[] items, float weight) { foreach (var i in items) Add(i, weight); }

    public T RandomElement() => items[RandomIndex()];

    // Picks by weight, then makes every element not picked more likely next time by `increment`.
    public T GetDynamicElement(int increment)
    {
        int k = RandomIndex();
        for (int i = 0; i < weights.Count; i++) if (i != k) weights[i] += increment;
        return items[k];
    }

    int RandomIndex()
    {
        float total = 0f;
        foreach (var w in weights) total += w;
        float r = UnityEngine.Random.value * total;
        for (int i = 0; i < weights.Count; i++) { r -= weights[i]; if (r < 0f) return i; }
        return items.Count - 1;
    }
}

public static class UtilityMath
{
    public static bool Chance(float probability) => UnityEngine.Random.value < probability;
    public static float AbsoluteValue(float v) => Math.Abs(v);
}

public static class Interpolate
{
    public static float EaseOutCubic(float start, float distance, float elapsedTime, float duration)
    {
        float t = (elapsedTime > duration ? 1f : elapsedTime / duration) - 1f;
        return distance * (t * t * t + 1f) + start;
    }
}

// Calls `step` with the scaled seconds elapsed, every frame until `duration` has passed.
public class ExecuteForSeconds : CustomYieldInstruction
{
    readonly float start, duration;
    readonly Action<float> step;

    public ExecuteForSeconds(float duration, Action<float> step) { this.duration = duration; this.step = step; start = Time.time; }

    public override bool keepWaiting
    {
        get
        {
            float elapsed = Math.Min(Time.time - start, duration);
            step?.Invoke(elapsed);
            return elapsed < duration;
        }
    }
}

public static class PKitExtensions
{
    public static string AsUpperCamelCaseName(this Enum value)
    {
        var sb = new System.Text.StringBuilder();
        foreach (var part in value.ToString().Split('_', ' '))
        {
            if (part.Length == 0) continue;
            string rest = part.Substring(1);
            sb.Append(char.ToUpperInvariant(part[0])).Append(rest.ToUpperInvariant() == rest ? rest.ToLowerInvariant() : rest);
        }
        return sb.ToString();
    }

    public static void Show(this CanvasGroup group) { group.alpha = 1f; group.interactable = true; group.blocksRaycasts = true; }
    public static void Hide(this CanvasGroup group) { group.alpha = 0f; group.interactable = false; group.blocksRaycasts = false; }
}

namespace PKit
{
    public class WaitForUnscaledSeconds : CustomYieldInstruction
    {
        readonly float end;
        public WaitForUnscaledSeconds(float seconds) { end = Time.unscaledTime + seconds; }
        public override bool keepWaiting => Time.unscaledTime < end;
    }

    public static class Extensions
    {
        public static T PickRandom<T>(this IList<T> list) => list[UnityEngine.Random.Range(0, list.Count)];

        public static void Reset(this Transform t)
        {
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }
    }
}
