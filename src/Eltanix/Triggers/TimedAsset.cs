/*
 * Editor asset holding a duration in seconds. Make builds a new TimedTrigger that copies this
 * duration and is satisfied once its own elapsed time reaches it.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Timed Trigger", menuName = "Ben 10/Triggers/Timed Trigger")]
    public class TimedAsset : BaseTriggerAsset
    {
        [SerializeField]
        [Tooltip("The duration (in seconds) that must pass before this trigger returns true")]
        private float m_duration = 0.0f;

        public float Duration
        {
            get { return m_duration; }
        }

        public override BaseTrigger Make()
        {
            return new TimedTrigger(this);
        }
    }
}
