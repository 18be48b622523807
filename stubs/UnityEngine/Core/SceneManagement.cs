// Stand-in for UnityEngine.SceneManagement: scenes by name and build index, single/additive/async loads run by StandIn.EngineLoop;
// StandIn.Scenes.Register gives a scene its builder (the objects the scene holds).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace StandIn
{
    public static class Scenes
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static void Register(string name, Action build) => builders[name] = build;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        static int nextHandle;
        internal readonly int handle = ++nextHandle;
        internal string name, path;
        internal int buildIndex;
        internal bool isLoaded;
    }

    public struct Scene
    {
        internal readonly SceneData d;
        internal Scene(SceneData d) { this.d = d; }
        public int handle => d?.handle ?? 0;
        public string name => d?.name;
        public int buildIndex => d?.buildIndex ?? -1;
        public bool isLoaded => d != null && d.isLoaded;
        public bool IsValid() => d != null;
        public override bool Equals(object other) => other is Scene s && s.d == d;
        public override int GetHashCode() => handle;
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex)
            => buildIndex >= 0 && buildIndex < SceneManager.BuildList.Length ? SceneManager.PathOf(SceneManager.BuildList[buildIndex]) : "";    }

    public static class SceneManager
    {
        /// <summary>
        /// The build list is fixed in this stub, unlike Unity, which reads it from the project's
        /// build settings.
        /// </summary>
        internal static readonly string[] BuildList = { "init", "FaceTrackingPrototype", "FaceTrackingSimple", "shooterMain", "test" };
        sealed class Pending { internal string name; internal LoadSceneMode mode; internal SceneData unload; internal AsyncOperation op; internal bool async, started; }

        static readonly List<SceneData> loaded = new List<SceneData>();
        static readonly List<Pending> pending = new List<Pending>();
        static SceneData active, loading;
        internal static SceneData DontDestroyScene;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        static SceneManager() => Reset();

        internal static void Reset()
        {
            loaded.Clear(); pending.Clear(); loading = null;
            DontDestroyScene = new SceneData { name = "DontDestroyOnLoad", path = "", buildIndex = -1, isLoaded = true };
            active = new SceneData { name = "", path = "", buildIndex = -1, isLoaded = true };
            loaded.Add(active);
        }

        internal static SceneData TargetScene => loading ?? active;
        internal static string PathOf(string name) => "Assets/Scenes/" + name + ".unity";

        public static int sceneCountInBuildSettings => BuildList.Length;
        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneByName(string name) => new Scene(loaded.FirstOrDefault(s => s.name == name || s.path == name));

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            var old = active;
            active = scene.d;
            if (old != active) activeSceneChanged?.Invoke(new Scene(old), scene);
            return true;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go.transform.parent != null) { Debug.LogError("Gameobject is not a root in a scene"); return; }
            if (scene.isLoaded) go.sceneData = scene.d;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Queue(NameOf(sceneName), mode, false);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Queue(NameOf(sceneBuildIndex), mode, false);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Queue(NameOf(sceneName), mode, true);
        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(NameOf(sceneName)));
        /// <summary>
        /// Nothing here stops the only loaded scene from being queued and unloaded, unlike Unity,
        /// which refuses to unload the last loaded scene and returns null.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.isLoaded) return null;
            var p = new Pending { unload = scene.d, op = new AsyncOperation(), async = true };
            pending.Add(p);
            return p.op;
        }

        static string NameOf(string nameOrPath) => nameOrPath.Contains('/') || nameOrPath.EndsWith(".unity") ? Path.GetFileNameWithoutExtension(nameOrPath) : nameOrPath;
        static string NameOf(int index)
        {
            if (index >= 0 && index < BuildList.Length) return BuildList[index];
            Debug.LogError("Cannot load scene: Invalid scene index " + index);
            return null;
        }

        /// <summary>
        /// Any name is queued in this stub, and a name with no registered builder loads as an empty
        /// scene, with build index -1 if it is not in the build list; Unity logs an error and loads
        /// nothing for a scene that is not in the build settings.
        /// </summary>
        static AsyncOperation Queue(string name, LoadSceneMode mode, bool async)
        {
            if (name == null) return null;
            var p = new Pending { name = name, mode = mode, async = async, op = async ? new AsyncOperation() : null };
            pending.Add(p);
            return p.op;
        }

        // Called at the start of each frame: plain loads complete at once, an async one takes a frame to reach 0.9 and completes in the next.
        internal static void ProcessPending()
        {
            while (pending.Count > 0)
            {
                var p = pending[0];
                if (p.async && !p.started) { p.started = true; p.op.progress = 0.9f; return; }
                pending.RemoveAt(0);
                if (p.unload != null) Unload(p.unload); else Load(p.name, p.mode);
                p.op?.Complete();
                if (p.async) return;
            }
        }

        static void Load(string name, LoadSceneMode mode)
        {
            var old = active;
            if (mode == LoadSceneMode.Single)
                foreach (var s in loaded.ToArray()) Unload(s, false);
            var scene = new SceneData { name = name, path = PathOf(name), buildIndex = Array.IndexOf(BuildList, name) };
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single) active = scene;
            loading = scene;
            Runtime.deferring++;
            try { if (Scenes.builders.TryGetValue(name, out var build)) build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { Runtime.deferring--; loading = null; }
            foreach (var g in Runtime.gameObjects.ToArray()) if (g.transform.parent is null && !g.destroyed) Runtime.RefreshTree(g);
            scene.isLoaded = true;
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(new Scene(old), new Scene(scene));
            sceneLoaded?.Invoke(new Scene(scene), mode);
            if (mode == LoadSceneMode.Single) Runtime.SendToAll("OnLevelWasLoaded", scene.buildIndex);
        }

        static void Unload(SceneData s, bool pickActive = true)
        {
            s.isLoaded = false;
            foreach (var g in Runtime.Roots(s)) if (!g.destroyed) Runtime.DestroyNow(g);
            loaded.Remove(s);
            if (pickActive && active == s && loaded.Count > 0)
            {
                active = loaded[0];
                activeSceneChanged?.Invoke(new Scene(s), new Scene(active));
            }
        }
    }
}
