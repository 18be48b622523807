/*
 * Behavior Designer conditional that is the exact inverse of IsAlive. It succeeds when the Health
 * Stat value of m_object, or of the task's own GameObject, is zero or below.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Eltanix.Gameplay;

namespace Eltanix.BehaviorDesign.Conditionals
{
    [TaskDescription("This Conditional returns Success if Health.Value is zero.")]
    [TaskCategory("Eltanix")]
    public class IsHealthEmpty : Conditional
    {
        [SerializeField] private SharedGameObject m_object;


        public override TaskStatus OnUpdate()
        {
            var currentGameObject = GetDefaultGameObject(m_object.Value);
            var health = currentGameObject.GetComponent<Health>();
            // Negative health also counts as empty, since only values above zero fail.
            if (health.Stat.Value > 0)
            {
                return TaskStatus.Failure;
            }
            else
            {
                return TaskStatus.Success;
            }
        }
    }
}
