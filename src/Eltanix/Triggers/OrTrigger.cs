/*
 * Combines child triggers and is satisfied when any one of them is. Reset, OnAdded, OnUpdated and
 * OnRemoved are forwarded to every child in array order. The progress and goal text join the
 * children's strings with " || ".
 */
using System.Runtime.Serialization;
using System.Text;
using Eltanix.Save;

namespace Eltanix.Triggers
{ 
    [DataContract]
    public class OrTrigger : BaseTrigger
    {
        [DataMember]
        private BaseTrigger[] m_triggers;

        /// <summary>
        /// Leaves m_triggers null. Every other member iterates over it, so it must be set before
        /// use.
        /// </summary>
        public OrTrigger()
        {
        }

        public OrTrigger(OrAsset asset)
        {
            int length = asset.Triggers.Length;
            m_triggers = new BaseTrigger[length];
            for(int i = 0; i < length; ++i)
            {
                // Each child is built from its own asset, so an OrAsset child yields a nested
                // OrTrigger.
                m_triggers[i] = asset.Triggers[i].Make();
            }
        }

        public override TriggerType Type
        {
            get { return TriggerType.OR; }
        }

        public override string GetProgressAsString()
        {
            StringBuilder progressBuilder = new StringBuilder();
            for(int i = 0; i < m_triggers.Length; ++i)
            {
                progressBuilder.Append(m_triggers[i].GetProgressAsString());
                // The separator goes only between entries. For example, children "2 / 5" and
                // "False" give "2 / 5 || False".
                if(i < m_triggers.Length - 1)
                {
                    progressBuilder.Append(" || ");
                }
            }
            return progressBuilder.ToString();
        }

        public override string GetGoalAsString()
        {
            StringBuilder progressBuilder = new StringBuilder();
            for (int i = 0; i < m_triggers.Length; ++i)
            {
                progressBuilder.Append(m_triggers[i].GetGoalAsString());
                if (i < m_triggers.Length - 1)
                {
                    progressBuilder.Append(" || ");
                }
            }
            return progressBuilder.ToString();
        }

        public override bool IsSatisfied()
        {
            // As soon as one is satisfied, we're done.
            foreach (BaseTrigger trigger in m_triggers)
            {
                // Returns at the first satisfied child. An empty array gives false here and empty
                // progress text.
                if(trigger.IsSatisfied())
                {
                    return true;
                }
            }
            
            return false;
        }

        public override void Reset()
        {
            foreach (BaseTrigger trigger in m_triggers)
            {
                trigger.Reset();
            }
        }

        public override void OnAdded()
        {
            foreach (BaseTrigger trigger in m_triggers)
            {
                // Every child must subscribe for its progress to move, even once the OR is already
                // satisfied.
                trigger.OnAdded();
            }
        }

        public override void OnUpdated()
        {
            foreach (BaseTrigger trigger in m_triggers)
            {
                trigger.OnUpdated();
            }
        }

        public override void OnRemoved()
        {
            foreach (BaseTrigger trigger in m_triggers)
            {
                trigger.OnRemoved();
            }
        }
    }
}
