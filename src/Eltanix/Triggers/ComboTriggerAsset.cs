/*
 * Editor asset holding a combo target. Make builds a ComboTrigger that copies m_comboValue when it
 * is created.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Combo Trigger", menuName = "Ben 10/Triggers/Combo Trigger")]
    public class ComboTriggerAsset : BaseTriggerAsset
    {
        [SerializeField]
        [Tooltip("The combo meter value that must be reached to satsify this trigger")]
        private int m_comboValue;

        public int ComboValue
        {
            get { return m_comboValue; }
        }

        /// <summary>
        /// Each call returns a new trigger with its own progress.
        /// </summary>
        public override BaseTrigger Make()
        {
            return new ComboTrigger(this);
        }
    }
}
