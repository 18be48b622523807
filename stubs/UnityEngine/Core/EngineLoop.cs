// Stand-in for Unity's player loop: StandIn.EngineLoop runs frames; Runtime keeps objects, lifecycle calls, coroutines, Invoke and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class EngineLoop
    {
        public static event Action TweenUpdate;
        internal static event Action Resetting;

        public static void Frame(float dt = 1f / 60f)
        {
            Time.frameCount++;
            Time.unscaledDelta = dt;
            Time.scaledDelta = dt * Time.timeScale;
            Time.time += Time.scaledDelta;
            Time.unscaledTime += dt;
            SceneManager.ProcessPending();
            Runtime.RunStarts();
            Time.inFixed = true;
            try
            {
                // Unlike Unity, which limits each frame's time step to Time.maximumDeltaTime, this
                // loop has no cap: Frame(1f) with a fixed step of 0.02 runs 50 FixedUpdate and
                // physics steps in that one frame.
                while (Time.fixedDeltaTime > 0f && Time.fixedTimeValue + Time.fixedDeltaTime <= Time.time)
                {
                    Time.fixedTimeValue += Time.fixedDeltaTime;
                    Runtime.CallAll("FixedUpdate");
                    Physics.StandInStep(Time.fixedDeltaTime);
                    Runtime.RunCoroutines(1);
                }
            }
            finally { Time.inFixed = false; }
            Runtime.CallAll("Update");
            Runtime.RunInvokes();
            Runtime.RunCoroutines(0);
            Runtime.CallAll("LateUpdate");
            foreach (Action update in TweenUpdate?.GetInvocationList() ?? new Delegate[0])
                try { update(); } catch (Exception ex) { Debug.LogException(ex); }
            // OnGUI is called once per frame here, while Unity can call it several times a frame,
            // once for each GUI event such as layout and repaint.
            Runtime.CallAll("OnGUI");
            Runtime.RunCoroutines(2);
            Runtime.RunDestroys();
            Input.StandInEndFrame();
        }

        public static void Run(float seconds, float dt = 1f / 60f)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / dt - 1e-4));
            for (int i = 0; i < n; i++) Frame(dt);
        }

        // Sends a message (OnApplicationPause, OnApplicationFocus, OnApplicationQuit ...) to every active behaviour.
        public static void SendToAll(string message, object arg = null) => Runtime.SendToAll(message, arg);

        public static void Reset()
        {
            for (int i = 0; i < 3; i++)
            {
                foreach (var g in Runtime.gameObjects.ToArray()) if (g.transform.parent is null) Runtime.DestroyNow(g);
                foreach (var s in Runtime.scriptables.ToArray()) Runtime.DestroyNow(s);
            }
            foreach (var g in Runtime.gameObjects) g.destroyed = true;
            Runtime.Clear();
            Time.Reset();
            SceneManager.Reset();
            Scenes.builders.Clear();
            Resetting?.Invoke();
        }
    }

    // Prefab assets: objects outside every scene whose scripts don't run; Instantiate makes live copies of them.
    public static class Prefab
    {
        public static GameObject Create(string name)
        {
            var g = new GameObject(name, false, true) { asset = true, sceneData = null };
            return g;
        }
    }

    internal static class Runtime
    {
        internal sealed class InvokeEntry { internal MonoBehaviour target; internal string method; internal float due; }

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<ScriptableObject> scriptables = new List<ScriptableObject>();
        internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int deferring;

        internal static void Clear()
        {
            gameObjects.Clear(); behaviours.Clear(); scriptables.Clear(); pendingStart.Clear();
            coroutines.Clear(); invokes.Clear(); destroys.Clear(); deferring = 0;
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
            return methods[key] = m;
        }

        // Calls a message method by name; returns whether the target has one.
        internal static bool Call(object target, string name, object arg = null, bool hasArg = false)
        {
            var type = target.GetType();
            var m = hasArg ? FindMethod(type, name, 1) ?? FindMethod(type, name, 0) : FindMethod(type, name, 0);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                var r = m.Invoke(target, args);
                // Any message method that returns an IEnumerator is started as a coroutine here,
                // Update and FixedUpdate included, while Unity allows this only for Start and some
                // event messages and reports an error for Update, LateUpdate and FixedUpdate.
                if (r is IEnumerator e && target is MonoBehaviour mb && Object.Alive(mb) && mb.gameObject.Live) Start(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            catch (ArgumentException ex) { Debug.LogException(ex); }
            return true;
        }

        internal static void CallAll(string name)
        {
            foreach (var mb in behaviours.ToArray()) if (mb.live && mb.started && !mb.destroyed) Call(mb, name);
        }

        internal static void SendToAll(string name, object arg)
        {
            foreach (var mb in behaviours.ToArray()) if (!mb.destroyed && mb.gameObject.Live) Call(mb, name, arg, arg != null);
        }

        internal static void RunStarts()
        {
            foreach (var mb in pendingStart.ToArray())
            {
                pendingStart.Remove(mb);
                if (mb.destroyed || mb.started || !mb.live || Doomed(mb)) continue;
                mb.started = true;
                Call(mb, "Start");
            }
        }

        internal static void RefreshTree(GameObject g)
        {
            if (deferring > 0) return;
            foreach (var o in g.Down(true).ToArray())
                foreach (var c in o.components.ToArray()) c.Refresh();
        }

        internal static void Wake(ScriptableObject so)
        {
            scriptables.Add(so);
            Call(so, "Awake");
            Call(so, "OnEnable");
        }

        internal static List<GameObject> Roots(SceneData s) => gameObjects.Where(g => g.transform.parent is null && g.sceneData == s).ToList();

        internal static List<Object> FindAll(Type type, bool firstOnly, bool inactive = false)
        {
            IEnumerable<Object> all = gameObjects.Where(g => inactive ? Object.Alive(g) : g.Live).SelectMany(g => new Object[] { g }.Concat(g.components))
                .Concat(scriptables).Where(type.IsInstanceOfType);
            return (firstOnly ? all.Take(1) : all).ToList();
        }

        // Coroutines
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, Routine = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.waitFor = null;
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
                co.waitFor = y;
                co.waitFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitFor)
            {
                case WaitForSeconds _: return Time.frameCount > co.waitFrame && Time.time >= co.resumeAt;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                case WaitForEndOfFrame _: return false;
                case WaitForFixedUpdate _: return false;
                default: return Time.frameCount > co.waitFrame;
            }
        }

        // phase 0: after Update, 1: after FixedUpdate, 2: end of frame
        internal static void RunCoroutines(int phase)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                bool ready = phase == 1 ? co.waitFor is WaitForFixedUpdate : phase == 2 ? co.waitFor is WaitForEndOfFrame : Ready(co);
                if (ready) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (var co in coroutines) if (co.owner == (object)owner && (match == null || match(co))) co.done = true;
        }

        internal static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv)) continue;
                if (!Object.Alive(inv.target)) { invokes.Remove(inv); continue; }
                if (Time.time < inv.due) continue;
                invokes.Remove(inv);
                Call(inv.target, inv.method);
            }
        }

        // Destroying
        internal static void QueueDestroy(Object obj, float t) => destroys.Add((obj, Time.time + t));
        // As in Unity, a behaviour whose destruction is due (itself or an object above it) gets no Start.
        static bool Doomed(MonoBehaviour mb) => destroys.Exists(d => d.due <= Time.time && (ReferenceEquals(d.obj, mb)
            || d.obj is GameObject g && mb.transform.IsChildOf(g.transform)));

        internal static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
            {
                if (d.due > Time.time) continue;
                destroys.Remove(d);
                if (Object.Alive(d.obj)) DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            switch (obj)
            {
                case GameObject g: DestroyGameObject(g); break;
                case Transform _: Debug.LogError("Destroying the transform component is not allowed."); break;
                case Component c: DestroyComponents(new[] { c }); c.gameObject.components.Remove(c); break;
                case ScriptableObject so:
                    Call(so, "OnDisable"); Call(so, "OnDestroy");
                    so.destroyed = true; scriptables.Remove(so); break;
                default: obj.destroyed = true; break;
            }
        }

        static void DestroyGameObject(GameObject g)
        {
            if (g.destroyed) return;
            var all = g.Down(true).ToArray();
            DestroyComponents(all.SelectMany(o => o.components).ToArray());
            foreach (var o in all) { o.destroyed = true; gameObjects.Remove(o); }
            g.transform.parentT?.children.Remove(g.transform);
        }

        static void DestroyComponents(Component[] cs)
        {
            foreach (var c in cs) if (c.live) c.Disable();
            foreach (var c in cs)
            {
                if (c.destroyed) continue;
                if (c is MonoBehaviour mb)
                {
                    if (mb.awoken) Call(mb, "OnDestroy");
                    behaviours.Remove(mb); pendingStart.Remove(mb);
                    StopCoroutines(mb, null);
                    invokes.RemoveAll(i => i.target == (object)mb);
                }
                c.OnStandInDestroy();
                c.destroyed = true;
            }
        }
    }
}
