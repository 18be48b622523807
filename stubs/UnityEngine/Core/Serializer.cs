// Stand-in for Unity's object serializer as seen by scripts: default values of serialized fields and Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class Serializer
    {
        const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Assembly stubs = typeof(Object).Assembly;

        static bool IsCore(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(ScriptableObject) || t == typeof(object);

        static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (var t = type; t != null && !IsCore(t); t = t.BaseType)
                foreach (var f in t.GetFields(Fields)) yield return f;
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsLeaf(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsLeaf(t.GetGenericArguments()[0]);
            if (t.IsValueType && t.Namespace == "UnityEngine") return true;
            return IsSerializableClass(t) || t.IsValueType && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
        }
        static bool IsLeaf(Type t) => !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializableType(t);

        static bool IsSerializableClass(Type t)
        {
            if (!t.IsClass || t.IsAbstract || t.IsGenericType || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            var ns = t.Namespace ?? "";
            return t.IsDefined(typeof(SerializableAttribute), false) && !ns.StartsWith("System") || ns == "UnityEngine" || ns == "UnityEngine.Events";
        }

        static bool IsSerialized(FieldInfo f, bool all)
            => !f.IsNotSerialized && (all || !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) && IsSerializableType(f.FieldType);

        // Unity never leaves a serialized string, list, array or [Serializable] class field null.
        internal static void FillNulls(object target, int depth = 0)
        {
            // Filling stops past depth 7 here, short of the 10 nested levels that Unity's
            // serializer goes to.
            if (depth > 7) return;
            foreach (var f in AllFields(target.GetType()))
            {
                if (f.IsStatic || !IsSerialized(f, false) || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                var t = f.FieldType;
                var v = f.GetValue(target);
                if (v == null)
                {
                    if (t == typeof(string)) v = "";
                    else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsClass && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                        v = Activator.CreateInstance(t, true);
                    else continue;
                    f.SetValue(target, v);
                }
                if (IsSerializableClass(t)) FillNulls(v, depth + 1);
            }
        }

        // While Instantiate copies fields: its map from originals to copies, for the copies a callback receiver makes itself.
        internal static Dictionary<object, object> cloning;
        internal static object Copy(object v) => CopyValue(v, cloning, 0);

        internal static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            (src as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            foreach (var f in AllFields(src.GetType()))
                if (!f.IsStatic && IsSerialized(f, f.DeclaringType.Assembly == stubs))
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
            (dst as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (v is Array a)
            {
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return n;
            }
            if (v is IList l && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var x in l) n.Add(CopyValue(x, map, depth));
                return n;
            }
            if (t.IsValueType && t.Namespace == "UnityEngine" || depth > 10) return v;
            // The copy takes the value's runtime type, so a derived instance stays derived after
            // Instantiate; Unity serializes a plain field by its declared type, so such a field
            // comes back as the base type.
            var copy = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }

    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldSpace, (Vector3 pos, Quaternion rot)? at)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo is null)
            {
                // An object that is neither a GameObject nor a component gets a memberwise copy
                // here, so the clone shares its lists, arrays and class instances with the
                // original; Unity copies their serialized fields deeply.
                var c = original.ShallowCopy();
                c.name = original.name + "(Clone)";
                if (c is ScriptableObject so) Runtime.Wake(so);
                return c;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            Runtime.deferring++;
            Serializer.cloning = map;
            GameObject root;
            try
            {
                root = CloneTree(srcGo, null, map);
                root.name = srcGo.name + "(Clone)";
                foreach (var kv in map.ToArray())
                    if (kv.Key is Component c && !(c is Transform)) Serializer.CopyFields(c, kv.Value, map, 0);
                var rt = root.transform;
                if (!(parent is null)) rt.SetParent(parent, false);
                if (at.HasValue) { rt.position = at.Value.pos; rt.rotation = at.Value.rot; }
                else if (parent is null || worldSpace) { rt.position = srcGo.transform.position; rt.rotation = srcGo.transform.rotation; }
            }
            finally { Runtime.deferring--; Serializer.cloning = null; }
            Runtime.RefreshTree(root);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject s, GameObject parent, Dictionary<object, object> map)
        {
            var g = new GameObject(s.name, s.transform is RectTransform, s.activeSelf) { tag = s.tag, layer = s.layer, hideFlags = s.hideFlags };
            map[s] = g; map[s.transform] = g.transform;
            g.transform.CopyLocal(s.transform);
            if (s.transform is RectTransform srt) ((RectTransform)g.transform).CopyRect(srt);
            if (parent != null) { g.transform.parentT = parent.transform; parent.transform.children.Add(g.transform); }
            foreach (var c in s.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.components.Add(n);
                if (n is MonoBehaviour mb) Runtime.behaviours.Add(mb);
                map[c] = n;
            }
            foreach (var ch in s.transform.children) CloneTree(ch.gameObject, g, map);
            return g;
        }
    }
}
