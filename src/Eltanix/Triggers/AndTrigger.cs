/*
 * AndAsset is an authored list of child trigger assets. Its Make builds an AndTrigger, whose
 * constructor calls Make on each child asset, so each runtime AndTrigger owns its own fresh child
 * triggers in the same order. The AndTrigger is satisfied only when every child is. It passes
 * Reset and the OnAdded, OnUpdated and OnRemoved hooks on to each child, and it joins the
 * children's progress and goal text with " && ". Because the children array is a DataMember, the
 * whole child tree is serialized along with the AndTrigger.
 */
using UnityEngine;
using System.Text;
using System.Runtime.Serialization;

namespace Eltanix.Triggers
{

    [CreateAssetMenu(fileName = "And Trigger", menuName = "Ben 10/Triggers/And Trigger")]
    public class AndAsset : BaseTriggerAsset
    {
        [Tooltip("ALL of these triggers that must be satisfied in order for this trigger to be satisified")]
        [SerializeField]
        BaseTriggerAsset[] m_triggers;

        public BaseTriggerAsset[] Triggers
        {
            get { return m_triggers; }
        }

        public override BaseTrigger Make()
        {
            return new AndTrigger(this);
        }
    }

    [DataContract]
    public class AndTrigger : BaseTrigger
    {
        [DataMember]
        BaseTrigger[] m_triggers;

        public AndTrigger(AndAsset asset)
        {
            // Every entry in the asset's array must be assigned, because Make is called on each
            // one. An empty array gives a trigger with no children.
            int count = asset.Triggers.Length;
            m_triggers = new BaseTrigger[count];
            for (int i = 0; i < count; i++)
            {
                m_triggers[i] = asset.Triggers[i].Make();
            }
        }

        public override TriggerType Type
        {
            get { return TriggerType.AND; }
        }

        public override string GetProgressAsString()
        {
            StringBuilder progress = new StringBuilder();
            for (int i = 0, count = m_triggers.Length; i < count; i++)
            {
                progress.Append(m_triggers[i].GetProgressAsString());
                // The separator goes only between entries: children reporting "2/5" and "1/3" give
                // "2/5 && 1/3". A single child gives its own text alone, and no children give an
                // empty string.
                if (i < count - 1)
                {
                    progress.Append(" && ");
                }
            }
            return progress.ToString();
        }

        public override string GetGoalAsString()
        {
            StringBuilder goal = new StringBuilder();
            for (int i = 0, count = m_triggers.Length; i < count; i++)
            {
                goal.Append(m_triggers[i].GetGoalAsString());
                if (i < count - 1)
                {
                    goal.Append(" && ");
                }
            }
            return goal.ToString();
        }

        public override bool IsSatisfied()
        {
            // Stops at the first unsatisfied child, so later children are not queried. With no
            // children the loop is skipped and the result is true.
            for (int i = 0; i < m_triggers.Length; i++)
            {
                BaseTrigger trigger = m_triggers[i];
                if (!trigger.IsSatisfied())
                {
                    return false;
                }
            }
            return true;
        }

        public override void Reset()
        {
            // Resets every child, so the compound trigger is cleared only when all its parts are.
            for (int i = 0; i < m_triggers.Length; i++)
            {
                BaseTrigger trigger = m_triggers[i];
                trigger.Reset();
            }
        }

        public override void OnAdded()
        {
            // Passes the added notification to each child in array order.
            for (int i = 0; i < m_triggers.Length; i++)
            {
                BaseTrigger trigger = m_triggers[i];
                trigger.OnAdded();
            }
        }
        public override void OnUpdated()
        {
            // Passes the update notification to each child; children report progress only if they
            // receive these hooks.
            for (int i = 0; i < m_triggers.Length; i++)
            {
                BaseTrigger trigger = m_triggers[i];
                trigger.OnUpdated();
            }
        }
        public override void OnRemoved()
        {
            // Passes the removed notification to each child in array order.
            for (int i = 0; i < m_triggers.Length; i++)
            {
                BaseTrigger trigger = m_triggers[i];
                trigger.OnRemoved();
            }
        }

    }
}
