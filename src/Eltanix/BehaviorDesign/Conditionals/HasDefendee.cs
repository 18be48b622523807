/*
 * Behavior Designer conditional that succeeds when the defendee shared variable holds a
 * GameObject, such as one chosen by SelectDefendee, and fails otherwise.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;

namespace Eltanix.BehaviorDesign.Conditionals
{
    [TaskDescription("This Conditional returns Success if there is a defendee assigned.")]
    [TaskCategory("Eltanix")]
    public class HasDefendee : Conditional
    {
        [SerializeField] private SharedGameObject m_object;
        public SharedGameObject defendee;

        public override TaskStatus OnUpdate()
        {
            // Unity's null comparison also treats a destroyed GameObject as missing.
            if (defendee.Value == null) {
                return TaskStatus.Failure;
            }
            return TaskStatus.Success;
        }
    }
}
