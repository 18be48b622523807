/*
 * Keeps one on-screen indicator arrow per tracked enemy. Awake pairs the serialized enemy types
 * with arrow prefabs by index. Start subscribes to the EnemyTracker on the WaveManager-tagged
 * object, whose add and remove events create and destroy arrows. Each arrow is instantiated under
 * the configured parent, its visibility and position components are pointed at the enemy, and it
 * is stored under the enemy's instance ID so that removal can find it.
 */
using System.Collections.Generic;
using Eltanix.Gameplay;
using Eltanix.Waves;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Manages the display of indicator arrows for enemies in the scene.
    /// </summary>
    public class ManageIndicatorArrows : MonoBehaviour
    {
        /// <summary>
        /// Maps enemies to the indicator arrow that represents them.
        /// </summary>
        private Dictionary<int, GameObject> m_indicatorArrows;

        [Tooltip("The Transform to which all indicator arrows should be parented")]
        [SerializeField]
        private Transform m_indicatorArrowParentTransform;

        /// <summary>
        /// Maps enemy types to their associated indicator arrow.
        /// </summary>
        private Dictionary<EntityType, GameObject> m_enemyTypeToPrefab;

        [SerializeField]
        private EntityType[] m_enemyTypes = new[]
        {
            // Clown Monsters
            EntityType.MELEE_CLOWN, EntityType.RANGED_CLOWN, EntityType.SHIELDER_CLOWN, EntityType.SWARM_MELEE_CLOWN, EntityType.ZOMBOZO,
            
            // Bee Monsters
            EntityType.MELEE_BEE, EntityType.RANGED_BEE, EntityType.SHIELDER_BEE, EntityType.SWARM_MELEE_BEE, EntityType.QUEEN_BEE,
            
            // Robot Monsters
            EntityType.RANGED_BOT, EntityType.SUMMON_BOT, EntityType.HEAVY_RANGED_BOT, EntityType.DAMAGE_BOOST_BOT,
            
            // Boss Entity
            EntityType.VILGAX
        };

        /// <summary>
        /// Filled in the Inspector in the same order as m_enemyTypes, so slot i holds the arrow for
        /// type i.
        /// </summary>
        [SerializeField]
        private GameObject[] m_indicatorArrowPrefabs = new GameObject[14];

        private void Awake()
        {
            m_indicatorArrows = new Dictionary<int, GameObject>();

            m_enemyTypeToPrefab = new Dictionary<EntityType, GameObject>();
            // Pairs by index over the shorter array; e.g. with the defaults of 15 types and 14
            // prefab slots, the first 14 types are mapped and VILGAX is not. A type listed twice
            // makes Add throw.
            int count = Mathf.Min(m_enemyTypes.Length, m_indicatorArrowPrefabs.Length);

            for (int i = 0; i < count; i++)
            {
                var entityType = m_enemyTypes[i];
                var prefab = m_indicatorArrowPrefabs[i];

                m_enemyTypeToPrefab.Add(entityType, prefab);
            }
        }

        private void Start()
        {
            // Without a WaveManager-tagged object carrying an EnemyTracker, no arrows are ever
            // created.
            GameObject waveManager = GameObject.FindGameObjectWithTag("WaveManager");

            if (waveManager)
            {
                var tracker = waveManager.GetComponent<EnemyTracker>();

                if (tracker)
                {
                    tracker.OnEnemyAdded.AddListener(OnEnemyAdded);
                    tracker.OnEnemyRemoved.AddListener(OnEnemyRemoved);
                }
            }
        }

        private void OnDestroy()
        {
            // The tracker is looked up again at destruction; if it can no longer be found,
            // removing the listeners is skipped.
            GameObject waveManager = GameObject.FindGameObjectWithTag("WaveManager");

            if (waveManager)
            {
                var tracker = waveManager.GetComponent<EnemyTracker>();

                if (tracker)
                {
                    tracker.OnEnemyAdded.RemoveListener(OnEnemyAdded);
                    tracker.OnEnemyRemoved.RemoveListener(OnEnemyRemoved);
                }
            }
        }

        private void OnEnemyAdded(GameObject obj)
        {
            // Keying by instance ID means a repeated add for the same enemy creates no second
            // arrow.
            int instanceID = obj.GetInstanceID();

            if (!m_indicatorArrows.ContainsKey(instanceID))
            {
                var info = obj.GetComponent<EntityInfo>();
                // An enemy whose type has no prefab entry makes this indexer throw
                // KeyNotFoundException.
                var prefab = m_enemyTypeToPrefab[info.Type];
                var indicatorArrowObj = Instantiate(prefab, m_indicatorArrowParentTransform);

                var setVisibility = indicatorArrowObj.GetComponent<SetIndicatorArrowVisibility>();
                // The prefab must carry both arrow components; each is given the enemy itself to
                // follow.
                setVisibility.Target = obj;

                var setPosition = indicatorArrowObj.GetComponent<SetIndicatorArrowPosition>();
                setPosition.Target = obj;

                m_indicatorArrows.Add(instanceID, indicatorArrowObj);
            }
        }

        private void OnEnemyRemoved(GameObject obj)
        {
            int instanceID = obj.GetInstanceID();

            // Removals for enemies that have no arrow are ignored.
            if (m_indicatorArrows.ContainsKey(instanceID))
            {
                var indicatorArrow = m_indicatorArrows[instanceID];
                // Destroy takes effect at the end of the frame, but the map entry is dropped at
                // once, so a re-add of the same enemy makes a fresh arrow.
                Destroy(indicatorArrow);

                m_indicatorArrows.Remove(instanceID);
            }
        }
    }
}
