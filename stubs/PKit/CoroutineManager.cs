// Stand-in for PKit's CoroutineManager: keyed coroutines and Items that restart their coroutine when given a new one.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineManager : MonoBehaviour
{
    static CoroutineManager host;
    static readonly Dictionary<string, Coroutine> keyed = new Dictionary<string, Coroutine>();

    // A persistent hidden runner, so coroutines go on while their caller is inactive.
    static CoroutineManager Host
    {
        get
        {
            if (host == null)
            {
                var go = new GameObject("CoroutineManager");
                DontDestroyOnLoad(go);
                host = go.AddComponent<CoroutineManager>();
                keyed.Clear();
            }
            return host;
        }
    }

    public static void Assign(string key, IEnumerator routine)
    {
        if (keyed.TryGetValue(key, out var old) && old != null) Host.StopCoroutine(old);
        keyed.Remove(key);
        if (routine != null) keyed[key] = Host.StartCoroutine(routine);
    }

    public class Item
    {
        readonly MonoBehaviour owner;
        IEnumerator routine;
        MonoBehaviour runner;

        public Item() { }

        public Item(IEnumerator routine, MonoBehaviour owner) { this.owner = owner; value = routine; }

        // Setting stops the previous coroutine and starts the new one on the owner (or the manager); null only stops.
        public IEnumerator value
        {
            get => routine;
            set
            {
                if (routine != null && runner != null) runner.StopCoroutine(routine);
                routine = value;
                if (value == null) return;
                var r = runner = ReferenceEquals(owner, null) ? Host : owner;
                r.StartCoroutine(value);
                // A value set while this one ran its first step replaces it.
                if (!ReferenceEquals(routine, value)) r.StopCoroutine(value);
            }
        }
    }
}
