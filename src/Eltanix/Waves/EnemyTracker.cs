/*
 * Keeps a set of registered enemies keyed by instance ID and raises OnEnemyAdded and
 * OnEnemyRemoved as they come and go. Unlike EnemiesInWaveTracker, it keeps no count. Removal
 * happens when an enemy is disabled, through a RemoveOnDisable helper attached to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Waves
{
    public class EnemyTracker : MonoBehaviour
    {
        private Dictionary<int, GameObject> m_enemies;

        #region Public Properties    
        /// <summary>
        /// Both events are created in Awake and stay null until Awake runs.
        /// </summary>
        public EnemyTrackerEvent OnEnemyAdded { get; private set; }

        public EnemyTrackerEvent OnEnemyRemoved { get; private set; }
        #endregion

        public class EnemyTrackerEvent: UnityEvent<GameObject>
        { 
        }

        #region Unity Lifecycle
        private void Awake()
        {
            OnEnemyAdded = new EnemyTrackerEvent();
            OnEnemyRemoved = new EnemyTrackerEvent();
            m_enemies = new Dictionary<int, GameObject>();
        }
        #endregion

        #region Public Methods
        public void Register(GameObject obj)
        {
            int instanceID = obj.GetInstanceID();
            // Duplicates are ignored, so OnEnemyAdded fires once per object until that object is
            // removed.
            if (!m_enemies.ContainsKey(instanceID))
            {
                m_enemies.Add(instanceID, obj);

                RemoveOnDisable removal = obj.GetComponent<RemoveOnDisable>();
                if (!removal)
                {
                    removal = obj.AddComponent<RemoveOnDisable>();
                }
                removal.Tracker = this;

                OnEnemyAdded.Invoke(obj);
            }
        }
        #endregion

        #region Private Methods
        private void Remove(GameObject obj)
        {
            int instanceID = obj.GetInstanceID();
            if (m_enemies.ContainsKey(instanceID))
            {
                m_enemies.Remove(instanceID);
                OnEnemyRemoved.Invoke(obj);
            }
        }
        #endregion

        #region Private Classes
        /// <summary>
        /// This is a separate type from EnemiesInWaveTracker's helper of the same name, so one
        /// enemy can carry both.
        /// </summary>
        private class RemoveOnDisable : MonoBehaviour
        {
            #region Public Properties
            public EnemyTracker Tracker { get; set; }
            #endregion

            #region Unity Lifecycle
            private void OnDisable()
            {
                // Runs on despawn or deactivation. RegisterWithEnemyTracker adds the enemy back on
                // its next enable.
                Tracker.Remove(gameObject);
            }
            #endregion
        }
        #endregion
    }
}
