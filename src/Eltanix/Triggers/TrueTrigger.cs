using System.Runtime.Serialization;

namespace Eltanix.Triggers
{
    /// <summary>
    /// Trigger that simply always returns true, for testing purposes
    /// </summary>
    [DataContract]
    public class TrueTrigger : BaseTrigger
    {
        /// <summary>
        /// The string representation of "true"
        /// </summary>
        private const string TRUE = "true";

        public override TriggerType Type
        {
            get { return TriggerType.TRUE; }
        }

        public override string GetProgressAsString()
        {
            return TRUE;
        }

        public override string GetGoalAsString()
        {
            return TRUE;
        }

        public override bool IsSatisfied()
        {
            return true;
        }

        public override void Reset()
        {
            /* Nothing to do here, but required by base class */
        }
    }
}
