/*
 * Editor asset that adds an EntityType value to the inherited kill count. The trigger that Make
 * builds counts an enemy whose type shares any bit with this value.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Specific Enemies Defeated Trigger", menuName = "Ben 10/Triggers/Specific Enemies Defeated")]
    public class SpecificEnemiesDefeatedAsset : EnemiesDefeatedAsset
    {
        [SerializeField]
        [Tooltip("The enemies that count towards this trigger")]
        private Gameplay.EntityType m_enemyTypes;

        public Gameplay.EntityType EnemyTypes
        {
            get { return m_enemyTypes; }
        }

        public override BaseTrigger Make()
        {
            return new SpecificEnemiesDefeatedTrigger(this);
        }
    }
}
