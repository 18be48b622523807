using UnityEngine;

namespace Eltanix.Animation
{
    // Ensure required scripts are added
    [RequireComponent(typeof(SpawnPrefab))]
    [RequireComponent(typeof(Animator))]
    public class SpawnPrefabAlternating : MonoBehaviour
    {
        [Tooltip("The left spawn point to use")]
        [SerializeField]
        private Transform m_leftPoint = default;

        [Tooltip("The right spawn point to use")]
        [SerializeField]
        private Transform m_rightPoint = default;

        private Animator m_animator = default;
        private SpawnPrefab m_spawnPrefab = default;

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            m_spawnPrefab = GetComponent<SpawnPrefab>();
        }

        /// <summary>
        /// Method for spawning a prefab at alternating points
        /// </summary>
        /// <param name="obj">The GameObject to spawn</param>
        public void OnSpawnPrefabAlternating(GameObject obj)
        {
            // check if we should alternate
            bool isAlternating = m_animator.GetBool("UseLeftPoint");

            // check if we are alternating
            if (isAlternating)
            {
                m_spawnPrefab.SpawnPoint = m_leftPoint;
            }
            else
            {
                m_spawnPrefab.SpawnPoint = m_rightPoint;
            }

            // spawn the prefab using SpawnPrefab
            m_spawnPrefab.OnSpawnPrefab(obj);
        }
    }
}
