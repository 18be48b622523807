/*
 * Counts enemies defeated in quick succession. Each removal reported by the WaveManager's
 * EnemyTracker adds one and records the time. Update resets the count to zero once more than the
 * expiration time passes without another defeat. OnValueChanged is raised with the new and
 * previous values.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Eltanix.Waves;

namespace Eltanix.Gameplay
{

    [Serializable]
    public class ComboChangeEvent : UnityEvent<int, int> { }

    public class ComboMeter : MonoBehaviour
    {
        [SerializeField] float m_expirationTimeInSeconds;

        int m_comboValue;
        /// <summary>
        /// Holds the Time.time of the last defeat, which Update subtracts from the current time.
        /// </summary>
        float m_timeSinceLastEnemyDefeated;

        public int ComboValue
        {
            get { return m_comboValue; }
            private set
            {
                // Invoked before the field changes, and on every assignment even when the value is
                // unchanged.
                OnValueChanged.Invoke(value, m_comboValue);
                m_comboValue = value;
            }
        }
        public float TimeSinceLastEnemyDefeated {  get { return m_timeSinceLastEnemyDefeated; } }
        public float ExpirationTimeInSeconds {  get { return m_expirationTimeInSeconds; } }

        public ComboChangeEvent OnValueChanged { get; private set; }

        void Awake()
        {
            OnValueChanged = new ComboChangeEvent();

            m_comboValue = 0;
            m_timeSinceLastEnemyDefeated = 0.0f;
        }

        private void Start()
        {
            GameObject waveManager = GameObject.FindGameObjectWithTag("WaveManager");
            EnemyTracker tracker = waveManager.GetComponent<EnemyTracker>();
            if(tracker)
            {
                tracker.OnEnemyRemoved.AddListener(OnEnemyDeath);
            }
        }

        private void Update()
        {
            bool hasCombo = ComboValue > 0;
            // e.g. a defeat at 10 s with a 3 s window expires once Time.time passes 13.
            bool expired  = (Time.time - m_timeSinceLastEnemyDefeated) > m_expirationTimeInSeconds;
            if (hasCombo)
            {
                if (expired)
                {
                    ComboValue = 0;
                }
            }
        }

        void OnEnemyDeath(GameObject obj)
        {
            ComboValue += 1;
            m_timeSinceLastEnemyDefeated = Time.time;
        }
    }

}
