/*
 * Counts the enemies alive in the current wave and raises OnWaveDefeated when the count drops to
 * zero. Register stores each enemy once by instance ID and attaches a RemoveOnDisable helper. That
 * helper calls back into Remove when the enemy is disabled, for example on despawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Waves
{
    public class EnemiesInWaveTracker : MonoBehaviour
    {
        private int m_enemyCount;
        private UnityEvent m_onWaveDefeated;
        private Dictionary<int, GameObject> m_enemies;

        #region Public Properties
        public UnityEvent OnWaveDefeated
        {
            get
            {
                return m_onWaveDefeated;
            }
        }

        /// <summary>
        /// The setter clamps at zero and fires OnWaveDefeated on any write that leaves the count at
        /// zero. Because ++ and -- go through it, a count of 1 decremented to 0 fires the event.
        /// </summary>
        private int EnemyCount
        {
            get
            {
                return m_enemyCount;
            }
            set
            {
                m_enemyCount = Mathf.Max(value, 0);
                if (m_enemyCount <= 0)
                {
                    m_onWaveDefeated.Invoke();
                }
            }
        }
    #endregion

    #region Unity Lifecycle
        private void Awake()
        {
            m_enemyCount = 0;
            m_onWaveDefeated = new UnityEvent();
            m_enemies = new Dictionary<int, GameObject>();
        }
    #endregion

        #region Public Methods
        public void Register(GameObject obj)
        {
            int instanceID = obj.GetInstanceID();
            // Keying by instance ID turns repeated registrations of the same object into no-ops.
            if (!m_enemies.ContainsKey(instanceID))
            {
                ++EnemyCount;

                m_enemies.Add(instanceID, obj);

                RemoveOnDisable removal = obj.GetComponent<RemoveOnDisable>();
                // Reuses an existing helper so a pooled enemy that registers again doesn't collect
                // duplicate helpers.
                if (!removal)
                {
                    removal = obj.AddComponent<RemoveOnDisable>();
                }
                removal.Tracker = this;
            }
        }
        #endregion

        #region Private Methods
        private void Remove(GameObject obj)
        {
            int instanceID = obj.GetInstanceID();
            if (m_enemies.ContainsKey(instanceID))
            {
                --EnemyCount;
                m_enemies.Remove(instanceID);
            }
        }
        #endregion

        #region Private Classes
        private class RemoveOnDisable : MonoBehaviour
        {
            #region Public Properties
            public EnemiesInWaveTracker Tracker { get; set; }
            #endregion

        #region Unity Lifecycle
            private void OnDisable()
            {
                // Runs on despawn or deactivation. RegisterWithWaveTracker adds the enemy back on
                // its next enable.
                Tracker.Remove(gameObject);
            }
        #endregion
        }
        #endregion
    }
}
