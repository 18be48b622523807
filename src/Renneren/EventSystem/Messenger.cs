/*
 * A static event bus keyed by name. Listeners are stored per event name with a permanent flag.
 * Broadcast calls each stored handler whose delegate type matches the call, and Cleanup drops
 * every non-permanent listener. The first Add also creates a GameObject carrying MessengerHelper
 * and keeps it in a static field. Handlers registered under the same name with a different
 * signature are skipped rather than failing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Renneren.EventSystem
{
    public static class Messenger
    {
        /// <summary>
        /// Pairs a handler with whether Cleanup keeps it.
        /// </summary>
        private class Listener
        {
            public Delegate Handler;
            public bool Permanent;
        }

        private static readonly Dictionary<string, List<Listener>> s_eventTable = new Dictionary<string, List<Listener>>();
        private static MessengerHelper s_helper;

        public static void AddListener(string eventType, Callback handler, bool permanent = false)
        {
            Add(eventType, handler, permanent);
        }

        public static void AddListener<T>(string eventType, Callback<T> handler, bool permanent = false)
        {
            Add(eventType, handler, permanent);
        }

        public static void RemoveListener(string eventType, Callback handler)
        {
            Remove(eventType, handler);
        }

        public static void RemoveListener<T>(string eventType, Callback<T> handler)
        {
            Remove(eventType, handler);
        }

        public static void Broadcast(string eventType)
        {
            // Listeners returns a copy, so handlers may add or remove listeners during a broadcast
            // without breaking the loop. A listener removed mid-broadcast still gets this call;
            // the change takes effect from the next broadcast.
            foreach (Listener listener in Listeners(eventType))
            {
                // A handler registered with another signature fails the cast and is skipped, e.g.
                // a Callback<int> on a plain Broadcast.
                Callback callback = listener.Handler as Callback;
                if (callback != null) callback();
            }
        }

        public static void Broadcast<T>(string eventType, T arg1)
        {
            foreach (Listener listener in Listeners(eventType))
            {
                Callback<T> callback = listener.Handler as Callback<T>;
                if (callback != null) callback(arg1);
            }
        }

        public static void Cleanup()
        {
            foreach (List<Listener> list in s_eventTable.Values)
            {
                // Permanent listeners survive this, and emptied lists stay in the table.
                list.RemoveAll(l => !l.Permanent);
            }
        }

        private static void Add(string eventType, Delegate handler, bool permanent)
        {
            if (s_helper == null)
            {
                s_helper = new GameObject("MessengerHelper").AddComponent<MessengerHelper>();
            }
            List<Listener> list;
            // Adding the same handler twice stores two entries, so it is called twice per
            // broadcast.
            if (!s_eventTable.TryGetValue(eventType, out list))
            {
                list = new List<Listener>();
                s_eventTable[eventType] = list;
            }
            list.Add(new Listener { Handler = handler, Permanent = permanent });
        }

        private static void Remove(string eventType, Delegate handler)
        {
            List<Listener> list;
            if (s_eventTable.TryGetValue(eventType, out list))
            {
                // Removes only the first entry whose delegate is equal to the handler; an unknown
                // name or handler does nothing.
                int index = list.FindIndex(l => Equals(l.Handler, handler));
                if (index >= 0) list.RemoveAt(index);
            }
        }

        private static Listener[] Listeners(string eventType)
        {
            List<Listener> list;
            return s_eventTable.TryGetValue(eventType, out list) ? list.ToArray() : new Listener[0];
        }
    }
}
