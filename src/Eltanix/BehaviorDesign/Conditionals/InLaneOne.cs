/*
 * Behavior Designer conditional that reads the EnemyPositioning Lane of m_object, or of the task's
 * own GameObject when that is unset. It succeeds for lane 1 or lower.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;

namespace Eltanix.BehaviorDesign.Conditionals
{
    [TaskDescription("This Conditional returns Success if enemy is at the closest distance.")]
    [TaskCategory("Eltanix")]
    public class InLaneOne : Conditional
    {
        [SerializeField] private SharedGameObject m_object;

        public override TaskStatus OnUpdate()
        {
            var currentGameObject = GetDefaultGameObject(m_object.Value);
            EnemyPositioning pos = currentGameObject.GetComponent<EnemyPositioning>();
            // Any Lane above 1 fails, while 0 or negative lanes succeed like lane 1.
            if (pos.Lane > 1) {
                return TaskStatus.Failure;
            }
            else
            {
            	return TaskStatus.Success;
        	}
        }
    }
}
