/*
 * Instantiates a prefab at a spawn point when this object is destroyed, except while the
 * application is quitting.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    public class SpawnPrefabOnDestroy : MonoBehaviour
    {
        /// <summary>
        /// Unity calls OnApplicationQuit before it destroys objects at shutdown. This flag lets
        /// OnDestroy tell a normal destroy from teardown, so nothing new is created during
        /// teardown.
        /// </summary>
        private bool m_isApplicationQuitting;

        [SerializeField]
        [Tooltip("The prefab that will be instantiated when this GameObject is destroyed.")]
        private GameObject m_prefabToSpawn;

        [Tooltip("The Transform that will be used to position the instantiated prefab.")]
        [SerializeField]
        private Transform m_spawnPoint;

        #region Unity Lifecycle
        private void Awake()
        {
            m_isApplicationQuitting = false;
        }

        private void OnApplicationQuit()
        {
            m_isApplicationQuitting = true;
        }

        private void OnDestroy()
        {
            if(m_isApplicationQuitting) 
            {
                return;
            }

            Instantiate(m_prefabToSpawn, m_spawnPoint.position, Quaternion.identity);
        }
        #endregion
    }
}
