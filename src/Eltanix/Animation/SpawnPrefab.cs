using System;
using DarkTonic.CoreGameKit;
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Animation
{
    /// <summary>
    /// Methods used to handle spawning pool objects
    /// </summary>
    public class SpawnPrefab : MonoBehaviour
    {
        /// <summary>
        /// Class for the spawn event
        /// </summary>
        [Serializable]
        public class PrefabSpawnedEvent : UnityEvent<Transform> { }

        /// <summary>
        /// Where we should spawn the object we want to spawn
        /// </summary>
        [Tooltip("Transform indicated where to spawn this prefab")]
        [SerializeField]
        private Transform m_spawnPoint;

        /// <summary>
        /// Boolean indicating if we should parent the prefab to this 
        /// GameObject
        /// </summary>
        [Tooltip("Boolean indicating if the prefab should parented to this GameObject")]
        [SerializeField]
        private bool m_parentToGameobject;

        /// <summary>
        /// The UnityEvent that is fired when this object spawns a prefab
        /// </summary>
        [Tooltip("Event emitted when a prefab is spawned")]
        [SerializeField]
        private PrefabSpawnedEvent m_onPrefabSpawned;

        /// <summary>
        /// Getter/Setter for SpawnPoint
        /// </summary>
        public Transform SpawnPoint
        {
            get { return m_spawnPoint; }
            set { m_spawnPoint = value; }
        }

        /// <summary>
        /// Getter for OnPrefabSpawned
        /// </summary>
        public PrefabSpawnedEvent OnPrefabSpawned
        {
            get { return m_onPrefabSpawned; }
        }

        /// <summary>
        /// Called before start and initialization
        /// </summary>
        private void Awake()
        {
            if (m_onPrefabSpawned == null) m_onPrefabSpawned = new PrefabSpawnedEvent();
        }

        /// <summary>
        /// Spawns an object at the specified SpawnPoint Transform
        /// </summary>
        /// <param name="obj">The GameObject to spawn at this object's SpawnPoint</param>
        public void OnSpawnPrefab(GameObject obj)
        {
            Transform prefabToSpawn = obj.transform;

            // spawn the prefab using Core Game Kit on the SpawnPoint's
            // position
            Transform spawnedPrefab = prefabToSpawn.SpawnOutsidePool(m_spawnPoint.position, Quaternion.identity);

            // if we should parent to the spawner
            if (m_parentToGameobject)
            {
                // parent the spawned prefab to the Animator's GameObject
                spawnedPrefab.parent = this.transform;
            }

            // emit our event letting objects know that we spawned
            // a prefab and got a reference to its Transform
            m_onPrefabSpawned.Invoke(spawnedPrefab);
        }
    }
}
