/*
 * Editor asset holding a duration in seconds. Make builds a new TimeAttackTrigger that copies this
 * duration and starts its own elapsed time at zero.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Time Attack Trigger", menuName = "Ben 10/Triggers/Time Attack Trigger")]
    public class TimeAttackAsset : BaseTriggerAsset
    {
        [SerializeField]
        [Tooltip("")]
        private float m_Duration = 0.0f;

        public float Duration
        {
            get { return m_Duration; }
        }

        public override BaseTrigger Make() 
        {
            return new TimeAttackTrigger(this);
        }
    }
}
