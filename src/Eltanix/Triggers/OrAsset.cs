/*
 * Editor asset listing child trigger assets. Make builds an OrTrigger that calls Make on each
 * child, so every child gets a fresh trigger.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Or Trigger", menuName = "Ben 10/Triggers/Or Trigger")]
    public class OrAsset : BaseTriggerAsset
    {
        [SerializeField]
        [Tooltip("AT LEAST ONE of these triggers must be satisfied in order for this trigger to be satisified")]
        private BaseTriggerAsset[] m_triggers;

        public BaseTriggerAsset[] Triggers
        {
            get { return m_triggers; }
        }

        public override BaseTrigger Make()
        {
            return new OrTrigger(this);
        }
    }
}
