/*
 * Editor asset holding the number of enemies to defeat. It is also the base for the alien and
 * specific-enemy assets, which inherit NumEnemiesToDefeat and override Make.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Enemies Defeated Trigger", menuName = "Ben 10/Triggers/Enemies Defeated")]
    public class EnemiesDefeatedAsset : BaseTriggerAsset
    {
        [SerializeField]
        [Tooltip("The number of enemies that must be defeated in order for this trigger to be satisfied")]
        private int m_numEnemiesToDefeat;

        public int NumEnemiesToDefeat
        {
            get { return m_numEnemiesToDefeat; }
        }

        public override BaseTrigger Make()
        {
            return new EnemiesDefeatedTrigger(this);
        }
    }
}
