/*
 * When the pool despawns this object, spawns the configured prefab at the spawn point's position
 * with no rotation.
 */
using DarkTonic.CoreGameKit;
using UnityEngine;

namespace Eltanix.Utils
{
    public class SpawnPrefabOnDespawn : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The prefab that will be instantiated when this GameObject is destroyed.")]
        private Transform m_prefabToSpawn;

        [SerializeField]
        [Tooltip("The Transform that will be used to position the instantiated prefab.")]
        private Transform m_spawnPoint;

        #region Poolboss Methods
        private void OnDespawned()
        {
            // Only the spawn point's position is used, and the new object is left unparented.
            PoolBoss.SpawnOutsidePool(m_prefabToSpawn, m_spawnPoint.position, Quaternion.identity);
        }
        #endregion
    }
}
