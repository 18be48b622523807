/*
 * Latches a flag once the wave manager's EnemiesInWaveTracker fires OnWaveDefeated, and stays
 * satisfied until Reset. OnAdded and OnRemoved find the tracker by the "WaveManager" tag and must
 * be paired. Without a tracker the flag never gets set.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Runtime.Serialization;
using Eltanix.Waves;

namespace Eltanix.Triggers
{
    [DataContract]
    public class DefeatEnemiesInWaveTrigger : BaseTrigger
    {
        /// <summary>
        /// Serialized with the trigger, so the cleared-wave state is kept.
        /// </summary>
        [DataMember]
        private bool m_hasDefeatedEnemiesInWave;

        public DefeatEnemiesInWaveTrigger()
        {
            m_hasDefeatedEnemiesInWave = false;
        }

        public DefeatEnemiesInWaveTrigger(DefeatEnemiesInWaveAsset asset)
            : this()
        {
        }

        public override TriggerType Type
        {
            get { return TriggerType.DEFEAT_ENEMIES_IN_WAVE; }
        }

        public override string GetProgressAsString()
        {
            // bool.ToString gives "True" or "False", which matches the "True" goal text once the
            // trigger is satisfied.
            return m_hasDefeatedEnemiesInWave.ToString();
        }

        public override string GetGoalAsString()
        {
            return true.ToString();
        }

        public override bool IsSatisfied()
        {
            return m_hasDefeatedEnemiesInWave;
        }

        public override void Reset()
        {
            m_hasDefeatedEnemiesInWave = false;
        }

        public override void OnAdded()
        {
            GameObject waveManager = GameObject.FindGameObjectWithTag("WaveManager");
            if (waveManager)
            {
                EnemiesInWaveTracker enemiesInWaveTracker = waveManager.GetComponent<EnemiesInWaveTracker>();
                if (enemiesInWaveTracker)
                {
                    // Any wave cleared after OnAdded counts, not one particular wave.
                    enemiesInWaveTracker.OnWaveDefeated.AddListener(OnEnemiesInWaveDefeated);
                }
            }
        }

        public override void OnRemoved()
        {
            GameObject waveManager = GameObject.FindGameObjectWithTag("WaveManager");
            if (waveManager)
            {
                EnemiesInWaveTracker enemiesInWaveTracker = waveManager.GetComponent<EnemiesInWaveTracker>();
                if (enemiesInWaveTracker)
                {
                    enemiesInWaveTracker.OnWaveDefeated.RemoveListener(OnEnemiesInWaveDefeated);
                }
            }
        }

        /// <summary>
        /// Only sets the flag. Repeated wave clears change nothing, and no progress message is
        /// dispatched here.
        /// </summary>
        private void OnEnemiesInWaveDefeated()
        {
            m_hasDefeatedEnemiesInWave = true;
        }
    }
}
