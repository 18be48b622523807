/*
 * Kill counter that counts enemy removals only while the Omnitrix on the main camera reports the
 * configured alien form. It reuses the base class's EnemyTracker subscription and replaces only
 * the per-enemy handler.
 */
using UnityEngine;
using System.Runtime.Serialization;
using Eltanix.Events;
using Eltanix.Gameplay;

namespace Eltanix.Triggers
{
    [DataContract]
    public class EnemiesDefeatedAsAlienTrigger : EnemiesDefeatedTrigger
    {
        [DataMember]
        private readonly AlienFormType m_alien;
        /// <summary>
        /// Not serialized. OnAdded looks it up again, and if none is found no kills count at all.
        /// </summary>
        private Omnitrix m_omnitrix;

        public EnemiesDefeatedAsAlienTrigger(int numEnemiesToDefeat, AlienFormType alienFormType)
            : base(numEnemiesToDefeat)
        {
            m_alien = alienFormType;
        }

        public EnemiesDefeatedAsAlienTrigger(EnemiesDefeatedAsAlienAsset asset)
            : this(asset.NumEnemiesToDefeat, asset.Alien)
        {
        }

        public override TriggerType Type
        {
            get { return TriggerType.ENEMIES_DEFEATED_AS_ALIEN; }
        }

        public override void OnAdded()
        {
            // The base subscription runs first. Its listener reaches this class's override through
            // the virtual method.
            base.OnAdded();

            // Find the Omnitrix on the main camera.
            GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                m_omnitrix = mainCamera.GetComponent<Omnitrix>();
            }
        }

        protected override void OnEnemyDefeated(GameObject enemy)
        {
            // Increment only if we're using the right alien.
            if (m_omnitrix)
            {
                int previousValue = m_numEnemiesDefeated;
                // The form is checked at the moment of removal. For example, a kill made in
                // another form leaves the count unchanged and sends no message.
                m_numEnemiesDefeated = (m_omnitrix.CurrentAlienType == m_alien) ? m_numEnemiesDefeated + 1 : m_numEnemiesDefeated;

                // Notify interested that mission goal progress was made.
                if (m_numEnemiesDefeated > previousValue)
                {
                    Message missionGoalProgress = new Message(GameEvents.MISSION_GOAL_PROGRESS);
                    Globals.EventDispatcher.DispatchEvent(missionGoalProgress);
                }
            }
        }
    }
}
