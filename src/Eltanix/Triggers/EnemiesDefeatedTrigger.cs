/*
 * Counts enemies that the wave manager's EnemyTracker reports as removed, and is satisfied once
 * the count reaches the target. Subclasses change which removals count by overriding
 * OnEnemyDefeated, while the subscription in OnAdded and OnRemoved stays here. Those two calls
 * must be paired. The target and the count are protected so that subclasses can update them
 * directly.
 */
using UnityEngine;
using System.Runtime.Serialization;
using Eltanix.Events;
using Eltanix.Waves;

namespace Eltanix.Triggers
{
    [DataContract]
    public class EnemiesDefeatedTrigger : BaseTrigger
    {
        [DataMember]
        protected readonly int m_numEnemiesToDefeat;
        /// <summary>
        /// Not capped at the target, so it keeps rising past it.
        /// </summary>
        [DataMember]
        protected int m_numEnemiesDefeated;

        public EnemiesDefeatedTrigger(int numEnemiesToDefeat)
        {
            m_numEnemiesToDefeat = numEnemiesToDefeat;
            m_numEnemiesDefeated = 0;
        }

        public EnemiesDefeatedTrigger(EnemiesDefeatedAsset asset)
            : this(asset.NumEnemiesToDefeat)
        {
        }

        public override TriggerType Type
        {
            get { return TriggerType.ENEMIES_DEFEATED; }
        }

        public override string GetProgressAsString()
        {
            return string.Format("{0} / {1}", m_numEnemiesDefeated, m_numEnemiesToDefeat);
        }

        public override string GetGoalAsString()
        {
            return string.Format("{0} / {1}", 0, m_numEnemiesToDefeat);
        }

        public override bool IsSatisfied()
        {
            // A target of 0 or below is satisfied before any kill, since 0 >= 0.
            return m_numEnemiesDefeated >= m_numEnemiesToDefeat;
        }

        public override void Reset()
        {
            m_numEnemiesDefeated = 0;
        }

        public override void OnAdded()
        {
            // Listen for when the enemy is removed from the game world.
            GameObject waveManager = GameObject.FindGameObjectWithTag("WaveManager");
            // Without the tagged wave manager or its EnemyTracker, no listener is added and the
            // count stays at 0.
            if (waveManager)
            {
                EnemyTracker enemyTracker = waveManager.GetComponent<EnemyTracker>();
                if (enemyTracker)
                {
                    enemyTracker.OnEnemyRemoved.AddListener(OnEnemyDefeated);
                }
            }
        }

        public override void OnRemoved()
        {
            GameObject waveManager = GameObject.FindGameObjectWithTag("WaveManager");
            if (waveManager)
            {
                EnemyTracker enemyTracker = waveManager.GetComponent<EnemyTracker>();
                if (enemyTracker)
                {
                    enemyTracker.OnEnemyRemoved.RemoveListener(OnEnemyDefeated);
                }
            }
        }

        /// <summary>
        /// Every removal adds one and dispatches MISSION_GOAL_PROGRESS, even after the target is
        /// met. The enemy argument is not used here.
        /// </summary>
        virtual protected void OnEnemyDefeated(GameObject enemy)
        {
            m_numEnemiesDefeated++;

            // Notify interested that mission goal progress was made.
            Message missionGoalProgress = new Message(GameEvents.MISSION_GOAL_PROGRESS);
            Globals.EventDispatcher.DispatchEvent(missionGoalProgress);
        }
    }
}
