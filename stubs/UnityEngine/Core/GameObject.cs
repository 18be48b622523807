// Stand-in for UnityEngine.GameObject: components, tag, layer, activation, lookups and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeFlag = true;
        internal SceneData sceneData;
        internal bool asset;
        internal bool InAsset => tr.root.gameObject.asset;
        internal bool Live => activeInHierarchy && !InAsset;
        string goName;

        /// <summary>
        /// Any string can be set or compared as a tag in this stub, unlike Unity, which throws on
        /// setting or searching for a tag that is not defined in the tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as the layer here, while Unity accepts only layers 0 to 31 and logs an
        /// error for any other value.
        /// </summary>
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rect, bool active = true)
        {
            goName = name;
            activeFlag = active;
            tr = rect ? new RectTransform() : new Transform();
            tr.go = this;
            this.components.Add(tr);
            sceneData = SceneManager.TargetScene;
            Runtime.gameObjects.Add(this);
        }

        internal override string GetName() => goName;
        internal override void SetName(string value) => goName = value;

        public GameObject gameObject => this;
        public Transform transform => tr;
        public Scene scene => new Scene(InAsset ? null : tr.root.gameObject.sceneData);
        public bool activeSelf => activeFlag;
        public bool activeInHierarchy => activeFlag && !destroyed && (tr.parent is null || tr.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool was = activeInHierarchy;
            activeFlag = value;
            if (was != activeInHierarchy) Runtime.RefreshTree(this);
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform c in tr) c.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        /// <summary>
        /// DisallowMultipleComponent is not checked in this stub, so a second copy of such a
        /// component is added, unlike Unity, which refuses to add it and returns null.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && !t.IsAbstract && !t.IsInterface && GetComponent(t) == null) AddComponent(t);
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(tr is RectTransform)) tr.ReplaceWith(new RectTransform());
                return tr;
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            Serializer.FillNulls(c);
            if (c is MonoBehaviour mb) Runtime.behaviours.Add(mb);
            c.Refresh();
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal IEnumerable<GameObject> Down(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var c in tr.children.ToArray())
                if (includeInactive || c.gameObject.activeFlag)
                    foreach (var g in c.gameObject.Down(true)) if (includeInactive || g.activeInHierarchy) yield return g;
        }
        internal IEnumerable<GameObject> Up(bool includeInactive)
        {
            for (var t = tr; !(t is null); t = t.parent) if (includeInactive || t.gameObject.activeInHierarchy) yield return t.gameObject;
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => Down(includeInactive).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Down(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => Up(includeInactive).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => Up(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var g in Runtime.gameObjects.ToArray())
                    if (g.tr.parent is null && g.name == parts[0] && g.Live)
                    {
                        var t = parts.Length > 1 ? g.tr.Find(parts[1]) : g.tr;
                        if (!(t is null) && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return Runtime.gameObjects.FirstOrDefault(g => g.name == name && g.Live);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Runtime.gameObjects.FirstOrDefault(g => g.tag == tag && g.Live);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Runtime.gameObjects.Where(g => g.tag == tag && g.Live).ToArray();

        const SendMessageOptions Require = SendMessageOptions.RequireReceiver;
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = Require) => Send(new[] { this }, methodName, value, options);
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = Require) => Send(Down(false), methodName, parameter, options);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

        void Send(IEnumerable<GameObject> targets, string method, object arg, SendMessageOptions options)
        {
            bool received = false;
            foreach (var g in targets.ToArray())
            {
                if (!g.Live) continue;
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed) received |= Runtime.Call(c, method, arg, true);
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
        }
    }
}
