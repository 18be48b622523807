/*
 * Spawns one enemy from the pool at this object's position in Start, with no rotation. It then
 * sets the enemy up the same way SpawnAfterSeconds does: it registers it with the wave tracker,
 * hands over positioning through CopyTo and sends an OnEnemySpawned notification.
 */
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.CoreGameKit;
using UnityEngine.Events;

namespace Eltanix.Waves
{
    [RequireComponent(typeof(EnemyPositioning))]
    public class SpawnOnStart : MonoBehaviour, IEnemySpawner
    {
        [Tooltip("The prefab to be spawned")]
        [SerializeField]
        private Transform m_prefab;

        private EnemySpawnedEvent m_onEnemySpawned;
        private EnemyPositioning m_enemyPositioning;

        #region Public Properties
        public EnemySpawnedEvent OnEnemySpawned
        {
            get
            {
                return m_onEnemySpawned;
            }
        }
        #endregion

        #region Unity Lifecycle
        private void Awake()
        {
            // Created in Awake, before Start invokes it, so subscribers added in between are kept.
            m_onEnemySpawned = new EnemySpawnedEvent();
            m_enemyPositioning = GetComponent<EnemyPositioning>();
        }

        private void Start()
        {
            Transform newEnemy = PoolBoss.SpawnOutsidePool(m_prefab, transform.position, Quaternion.identity);
            if(newEnemy)
            {
                GameObject enemy = newEnemy.gameObject;
                RegisterWithWaveTracker tracker = enemy.GetComponent<RegisterWithWaveTracker>();
                // Checked first so that an enemy already carrying the registrar doesn't get a
                // second copy.
                if(!tracker)
                {
                    enemy.AddComponent<RegisterWithWaveTracker>();
                }
                EnemyPositioning positioning = enemy.GetComponent<EnemyPositioning>();
                if(positioning)
                {
                    m_enemyPositioning.CopyTo(positioning);
                }
                m_onEnemySpawned.Invoke(newEnemy);
                enabled = false;
            }
        }

        private void OnDestroy()
        {
            // Removes all listeners when the spawner is destroyed.
            m_onEnemySpawned.RemoveAllListeners();
        }
        #endregion
    }
}
