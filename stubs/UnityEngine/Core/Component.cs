// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour: lifecycle state, lookups, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, live;

        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public string tag { get => go.tag; set => go.tag = value; }
        internal override string GetName() => go?.name;
        internal override void SetName(string value) => go.name = value;
        public bool CompareTag(string tag) => go.CompareTag(tag);

        internal virtual bool EnabledFlag => true;
        protected internal virtual void OnStandInEnable() { }
        protected internal virtual void OnStandInDisable() { }
        protected internal virtual void OnStandInDestroy() { }

        // Brings Awake/OnEnable/OnDisable in line with the object's state.
        internal void Refresh()
        {
            if (destroyed || go is null || Runtime.deferring > 0) return;
            bool active = go.Live;
            if (active && !awoken)
            {
                awoken = true;
                if (this is MonoBehaviour) Runtime.Call(this, "Awake");
                if (destroyed) return;
                active = go.Live;
            }
            bool should = active && EnabledFlag;
            if (should && !live)
            {
                live = true;
                OnStandInEnable();
                if (this is MonoBehaviour mb)
                {
                    Runtime.Call(this, "OnEnable");
                    if (!mb.started && !Runtime.pendingStart.Contains(mb)) Runtime.pendingStart.Add(mb);
                }
            }
            else if (!should && live) Disable();
            if (!active && this is MonoBehaviour m) Runtime.StopCoroutines(m, null);
        }

        internal void Disable()
        {
            live = false;
            OnStandInDisable();
            if (this is MonoBehaviour) Runtime.Call(this, "OnDisable");
        }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal override bool EnabledFlag => m_Enabled;
        public bool enabled { get => m_Enabled; set { if (m_Enabled == value) return; m_Enabled = value; Refresh(); } }
        public bool isActiveAndEnabled => live;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!go.Live || destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Runtime.Start(this, routine);
        }
        public void StopCoroutine(IEnumerator routine) { if (routine != null) Runtime.StopCoroutines(this, c => c.Routine == routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) Runtime.StopCoroutines(this, c => c == routine); }

        /// <summary>
        /// A method name the behaviour lacks is dropped here without a message, because RunInvokes
        /// ignores the false that Runtime.Call returns; Unity logs an error that the method
        /// couldn't be called.
        /// </summary>
        public void Invoke(string methodName, float time) => Runtime.invokes.Add(new Runtime.InvokeEntry { target = this, method = methodName, due = Time.time + time });
    }
}
