/*
 * Spawns one enemy from the pool at this object's position once a delay has passed, then disables
 * itself. The new enemy gets RegisterWithWaveTracker so it counts toward the wave. It also
 * receives this spawner's EnemyPositioning through CopyTo when it has one, and it is announced
 * through OnEnemySpawned.
 */
using DarkTonic.CoreGameKit;
using System;
using UnityEngine;

namespace Eltanix.Waves
{
    [RequireComponent(typeof(EnemyPositioning))]
    public class SpawnAfterSeconds : MonoBehaviour, IEnemySpawner
    {
        [Tooltip("The prefab to be spawned")]
        [SerializeField]
        private Transform m_prefab;

        [SerializeField]
        [Tooltip("The delay (in seconds) before this enemy is spawned")]
        private float m_delayInSeconds;

        private EnemySpawnedEvent m_onEnemySpawned;
        private EnemyPositioning m_enemyPositioning;
        private float m_elapsedTime;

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
            m_onEnemySpawned = new EnemySpawnedEvent();
            m_enemyPositioning = GetComponent<EnemyPositioning>();
            m_elapsedTime = 0;
        }

        private void Update()
        {
            // Time accumulates only while the spawner is enabled. With a zero delay, the spawn
            // happens on the first Update.
            m_elapsedTime += Time.deltaTime;
            if(m_elapsedTime >= m_delayInSeconds)
            {
                Transform newEnemy = PoolBoss.SpawnOutsidePool(m_prefab, transform.position, Quaternion.identity);
                if (newEnemy)
                {
                    GameObject enemy = newEnemy.gameObject;
                    RegisterWithWaveTracker tracker = enemy.GetComponent<RegisterWithWaveTracker>();
                    if (!tracker)
                    {
                        // Adding the component to an active enemy runs its OnEnable at once, which
                        // registers the enemy immediately.
                        enemy.AddComponent<RegisterWithWaveTracker>();
                    }
                    EnemyPositioning positioning = newEnemy.GetComponent<EnemyPositioning>();
                    if (positioning)
                    {
                        m_enemyPositioning.CopyTo(positioning);
                    }
                    m_onEnemySpawned.Invoke(newEnemy);
                }
                // The spawner is disabled even when the pool returned nothing, so a spawn that
                // fails is not tried again.
                enabled = false;
            }
        }

        private void OnDestroy()
        {
            // Clears the subscribers that other objects added, once this spawner goes away.
            m_onEnemySpawned.RemoveAllListeners();
        }
        #endregion
    }
}
