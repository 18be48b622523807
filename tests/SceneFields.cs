// Test helper: builds objects as a scene or asset file would hold them (serialized fields set by name).
using System;
using System.Reflection;
using UnityEngine;

public static class SceneFields
{
    // Sets a serialized field (public or [SerializeField] private, in the class or a base class) by name.
    public static T Set<T>(this T target, string field, object value)
    {
        EntryScenes.Set(target, field, value);
        return target;
    }

    // Reads a field by name (for results a component keeps privately).
    public static object Get(this object target, string field)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var info = type.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (info != null) return info.GetValue(target);
        }
        throw new ArgumentException(target.GetType().Name + " has no field " + field);
    }

    // A new GameObject with the components added in order (Awake/OnEnable run as each is added).
    public static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }
}
