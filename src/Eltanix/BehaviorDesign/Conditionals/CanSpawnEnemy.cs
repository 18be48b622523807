/*
 * Behavior Designer conditional that succeeds while the shared enemy count is below the shared
 * enemy limit, the same test SpawnEnemy makes before spawning.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;

namespace Eltanix.BehaviorDesign.Conditionals
{
    [TaskDescription("This Conditional returns Success if an enemy can be spawned")]
    [TaskCategory("Eltanix")]
    public class CanSpawnEnemy : Conditional
    {
        [SerializeField]
        [Tooltip("The number of enemies that have been spawned already")] private SharedInt m_enemyCount;
        [SerializeField]
        [Tooltip("The maximum number of enemies that can be spawned")] private SharedInt m_enemyLimit;


        public override TaskStatus OnUpdate()
        {
            int count = m_enemyCount.Value;
            int limit = m_enemyLimit.Value;
            // The test is strict, so a count of 5 with a limit of 5 fails, and a limit of 0 or
            // less always fails.
            if (count < limit)
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }
    }
}
