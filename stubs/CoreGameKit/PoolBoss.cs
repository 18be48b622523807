// Stand-in for Core GameKit's PoolBoss: spawns reuse despawned copies of a prefab; items get OnSpawned/OnDespawned messages.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.CoreGameKit
{
    public static class PoolBoss
    {
        static readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        static readonly Dictionary<Transform, Stack<Transform>> despawned = new Dictionary<Transform, Stack<Transform>>();

        static PoolBoss() { StandIn.EngineLoop.Resetting += () => { prefabOf.Clear(); despawned.Clear(); }; }

        public static Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation, Transform parent)
        {
            if (prefab == null) return null;
            Transform item = null;
            if (despawned.TryGetValue(prefab, out var stack))
                while (stack.Count > 0 && item == null) item = stack.Pop();
            // Any prefab works here, with a first spawn instantiating a new copy, whereas Core
            // GameKit spawns from pools of items set up in PoolBoss beforehand.
            if (item == null)
            {
                item = Object.Instantiate(prefab, position, rotation, parent);
                prefabOf[item] = prefab;
            }
            else
            {
                item.SetParent(parent, false);
                item.position = position;
                item.rotation = rotation;
                item.gameObject.SetActive(true);
            }
            item.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
            return item;
        }

        public static Transform SpawnOutsidePool(Transform prefab, Vector3 position, Quaternion rotation)
            => Spawn(prefab, position, rotation, null);

        // The second argument of the library's signature changes nothing here.
        public static void Despawn(Transform item, bool flag = false)
        {
            if (item == null || !item.gameObject.activeSelf) return;
            item.gameObject.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
            item.gameObject.SetActive(false);
            if (!prefabOf.TryGetValue(item, out var prefab)) return;
            if (!despawned.TryGetValue(prefab, out var stack)) despawned[prefab] = stack = new Stack<Transform>();
            stack.Push(item);
        }
    }

    public static class PoolBossTransformExtensions
    {
        public static Transform Spawn(this Transform prefab, Vector3 position, Quaternion rotation, Transform parent)
            => PoolBoss.Spawn(prefab, position, rotation, parent);

        public static Transform SpawnOutsidePool(this Transform prefab, Vector3 position, Quaternion rotation)
            => PoolBoss.SpawnOutsidePool(prefab, position, rotation);
    }
}
