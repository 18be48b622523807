/*
 * Kill counter restricted by an EntityType mask. It replaces the base handler, so only removed
 * enemies whose EntityInfo type overlaps the mask are counted.
 */
using System.Runtime.Serialization;
using UnityEngine;
using Eltanix.Events;
using Eltanix.Gameplay;

namespace Eltanix.Triggers
{
    [DataContract]
    public class SpecificEnemiesDefeatedTrigger : EnemiesDefeatedTrigger
    {
        [DataMember]
        private readonly EntityType m_enemyTypes;

        public SpecificEnemiesDefeatedTrigger(int numEnemiesToDefeat, EntityType enemyTypes)
            : base(numEnemiesToDefeat)
        {
            m_enemyTypes = enemyTypes;
        }

        public SpecificEnemiesDefeatedTrigger(SpecificEnemiesDefeatedAsset asset)
            : this(asset.NumEnemiesToDefeat, asset.EnemyTypes)
        {
        }

        public override TriggerType Type
        {
            get { return TriggerType.SPECIFIC_ENEMIES_DEFEATED; }
        }

        protected override void OnEnemyDefeated(GameObject enemy)
        {
            // Enemies without an EntityInfo component are ignored.
            EntityInfo enemyInfo = enemy.GetComponent<EntityInfo>();
            if (enemyInfo)
            {
                // Any shared bit is enough, so a mask with several bits set accepts any of those
                // types, and a mask of 0 never matches.
                bool isRightEnemyType = (m_enemyTypes & enemyInfo.Type) != 0;
                if(isRightEnemyType)
                {
                    // The base increment is not called, so counting happens only here.
                    m_numEnemiesDefeated++;

                    // Notify interested that mission goal progress was made.
                    Message missionGoalProgress = new Message(GameEvents.MISSION_GOAL_PROGRESS);
                    Globals.EventDispatcher.DispatchEvent(missionGoalProgress);
                }
            }
        }
    }
}
