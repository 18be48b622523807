/*
 * Keeps a live count of the objects tagged Enemy that a sibling SpawnPrefab spawns. Each counted
 * enemy gets a DecrementOnDespawn marker that lowers the count when OnDespawned reaches it, so
 * NumEnemiesSpawned rises on spawn and falls on despawn.
 */
using UnityEngine;
using Eltanix.Animation;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(SpawnPrefab))]
    public class TrackEnemiesSpawned : MonoBehaviour
    {
        public int NumEnemiesSpawned { get; private set; }
        private SpawnPrefab m_spawnPrefab;

        private void Awake()
        {
            m_spawnPrefab = GetComponent<SpawnPrefab>();
        }

        private void Start()
        {
            m_spawnPrefab.OnPrefabSpawned.AddListener(OnPrefabSpawned);
        }

        private void OnDestroy()
        {
            m_spawnPrefab.OnPrefabSpawned.RemoveListener(OnPrefabSpawned);
        }

        private void OnPrefabSpawned(Transform prefab)
        {
            var go = prefab.gameObject;

            if (go.CompareTag("Enemy"))
            {
                NumEnemiesSpawned++;
                DecrementOnDespawn.Setup(go, this);
            }
        }

        private class DecrementOnDespawn : MonoBehaviour
        {
            private TrackEnemiesSpawned m_tracker;

            private void OnDespawned()
            {
                m_tracker.NumEnemiesSpawned--;
            }

            /// <summary>
            /// Reuses an existing marker, so a pooled object that is spawned again keeps a single
            /// decrementer and is counted down once per despawn; the tracker is replaced with the
            /// latest caller.
            /// </summary>
            public static DecrementOnDespawn Setup(GameObject owner, TrackEnemiesSpawned tracker)
            {
                var comp = owner.GetComponent<DecrementOnDespawn>();
                if (!comp)
                {
                    comp = owner.AddComponent<DecrementOnDespawn>();
                }
                comp.m_tracker = tracker;

                return comp;
            }
        }
    }
}
