/*
 * Editor asset holding a duration in seconds. Make hands the asset itself to a new
 * TimeAttackTrigger.
 */
using UnityEngine;
using Eltanix.Waves;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Time Attack", menuName = "Ben 10/Triggers/Time Attack Trigger")]
    public class TimeAttackAsset : BaseTriggerAsset
    {
        [SerializeField]
        [Tooltip("The time (in seconds) before this goal can no longer be satisfied")]
        private float m_duration;

        /// <summary>
        /// Read-only access to the value set in the inspector.
        /// </summary>
        public float Duration
        {
            get { return m_duration; }
        }

        public override BaseTrigger Make()
        {
            return new TimeAttackTrigger(this);
        }
    }
}
