using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace Eltanix.Triggers
{
    /// <summary>
    /// Trigger that returns true /only while there is time remaining/ during the trigger
    /// </summary>
    [DataContract]
    public class TimeAttackTrigger : BaseTrigger
    {
        /// <summary>
        /// The duration in seconds of this trigger
        /// </summary>
        [DataMember]
        private readonly float m_duration = 0.0f;

        /// <summary>
        /// The elapsed time in seconds since this trigger was made
        /// </summary>
        [DataMember]
        private float m_elapsedTime = 0.0f;

        /// <summary>
        /// Copy constructor
        /// </summary>
        public TimeAttackTrigger(TimeAttackAsset asset)
        {
            m_duration = asset.Duration;
            m_elapsedTime = 0.0f;
        }

        public override TriggerType Type
        {
            get { return TriggerType.TIME_ATTACK; }
        }

        public override string GetProgressAsString()
        {
            TimeSpan span = TimeSpan.FromSeconds(m_elapsedTime);

            //Display minutes and seconds
            return string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
        }

        public override string GetGoalAsString()
        {
            TimeSpan span = TimeSpan.FromSeconds(m_duration);

            //Display minutes and seconds
            return string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
        }

        public override bool IsSatisfied()
        {
            return m_elapsedTime <= m_duration;
        }

        public override void OnUpdated()
        {
            m_elapsedTime += Time.deltaTime;
        }

        public override void Reset()
        {
            m_elapsedTime = 0.0f;
        }
    }
}
