/*
 * Keeps a HUD radar in step with the enemies reported by the EnemyTracker on the object tagged
 * "WaveManager". Start points the player marker's RotateTo at the main camera and subscribes to
 * the tracker's add and remove events. Each added enemy gets a radar prefab instance under
 * m_enemiesRadarTransform, and that instance's PositionRelativeTo and SetMinimapColor follow the
 * enemy. The instance is stored under the enemy's instance ID so the remove event can find and
 * destroy it.
 */
using System.Collections.Generic;
using UnityEngine;
using Eltanix.Waves;

namespace Eltanix.UI.HUD
{
    public class Minimap : MonoBehaviour
    {
        [Tooltip("Prefab that will be instantiated for enemies on the radar.")]
        [SerializeField]
        private GameObject m_enemyPrefab;

        [Tooltip("Parent Transform for all enemies on the radar.")]
        [SerializeField]
        private RectTransform m_enemiesRadarTransform;

        [Tooltip("GameObject of the player on the radar.")]
        [SerializeField]
        private GameObject m_playerRadar;

        /// <summary>
        /// Keyed by GetInstanceID of the enemy GameObject, not of the radar instance that is stored
        /// as the value.
        /// </summary>
        private Dictionary<int, GameObject> m_enemies;

        private void Awake()
        {
            m_enemies = new Dictionary<int, GameObject>();
        }

        private void Start()
        {
            // Both tagged objects and their RotateTo and EnemyTracker components must exist, or
            // Start throws here.
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            var rotateTo = m_playerRadar.GetComponent<RotateTo>();
            rotateTo.Target = mainCamera.transform;

            var waveManager = GameObject.FindGameObjectWithTag("WaveManager");
            var enemyTracker = waveManager.GetComponent<EnemyTracker>();
            enemyTracker.OnEnemyAdded.AddListener(OnEnemyAdded);
            enemyTracker.OnEnemyRemoved.AddListener(OnEnemyRemoved);
        }

        private void OnEnemyAdded(GameObject obj)
        {
            var instance = Instantiate(m_enemyPrefab, m_enemiesRadarTransform);

            var positionRelative = instance.GetComponent<PositionRelativeTo>();
            positionRelative.Target = obj;

            var setMinimapColor = instance.GetComponent<SetMinimapColor>();
            setMinimapColor.Target = obj;

            var instanceId = obj.GetInstanceID();
            // If the same enemy is added again, only the first instance stays in the map.
            if (m_enemies.ContainsKey(instanceId) == false)
            {
                m_enemies.Add(instanceId, instance);
            }
        }

        private void OnEnemyRemoved(GameObject obj)
        {
            var instanceId = obj.GetInstanceID();
            if (m_enemies.ContainsKey(instanceId))
            {
                var instance = m_enemies[instanceId];
                // Unity defers the Destroy to the end of the frame, but the map entry is removed
                // at once, so a later add with the same ID is stored again.
                Destroy(instance);
                m_enemies.Remove(instanceId);
            }
        }
    }
}
