/*
 * Each time the pool spawns this object, spawns the configured prefab at the spawn point, using
 * both its position and its rotation.
 */
using DarkTonic.CoreGameKit;
using UnityEngine;

namespace Eltanix.Utils
{
    public class SpawnPrefabOnSpawn : MonoBehaviour
    {
        [Tooltip("The prefab that will be instantiated when this GameObject is spawned.")]
        [SerializeField]
        private Transform m_prefabToSpawn;

        [Tooltip("The Transform that will be used to position the instantiated prefab.")]
        [SerializeField]
        private Transform m_spawnPoint;

        #region Poolboss Event Methods
        private void OnSpawned()
        {
            // Unlike the despawn version, this one also takes the rotation from the spawn point.
            PoolBoss.SpawnOutsidePool(m_prefabToSpawn, m_spawnPoint.position, m_spawnPoint.rotation);
        }
        #endregion
    }
}
