/*
 * A trigger that is never satisfied and holds no state. Reset has nothing to clear, and both the
 * progress and goal text are "false".
 */
using System.Runtime.Serialization;
using Eltanix.Gameplay;

namespace Eltanix.Triggers
{
    [DataContract]
    public class FalseTrigger : BaseTrigger
    {
        private const string FALSE = "false";

        public FalseTrigger()
        {
        }

        public override TriggerType Type
        {
            get { return TriggerType.FALSE; }
        }

        public override string GetProgressAsString()
        {
            return FALSE;
        }

        public override string GetGoalAsString()
        {
            return FALSE;
        }

        public override bool IsSatisfied()
        {
            return false;
        }

        /// <summary>
        /// There is no state to clear.
        /// </summary>
        public override void Reset()
        {
        }
    }
}
