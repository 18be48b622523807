/*
 * Spawns a given object from outside the pool at a configured point with no rotation, and can
 * parent the new object under this GameObject.
 */
using DarkTonic.CoreGameKit;
using UnityEngine;

namespace Eltanix.Utils
{
    public class SpawnPrefab : MonoBehaviour
    {
        [Tooltip("Transform indicated where to spawn this prefab")]
        [SerializeField]
        private Transform m_spawnPoint;

        [Tooltip("Boolean indicating if the prefab should parented to this GameObject")]
        [SerializeField]
        private bool m_parentToGameobject;

        public void Spawn(GameObject obj)
        {
            Transform objTransform = obj.transform;
            // Only the spawn point's position is used; its rotation is ignored.
            Transform spawnedObjTransform = objTransform.SpawnOutsidePool(m_spawnPoint.position, Quaternion.identity);
            if(m_parentToGameobject)
            {
                spawnedObjTransform.parent = transform;
            }
        }
    }
}
