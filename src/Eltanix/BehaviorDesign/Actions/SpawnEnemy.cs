/*
 * Behavior Designer action that spawns one enemy from a prefab at a spawn point while the shared
 * enemy count is below the shared limit, adding one to the count for each spawn. Each spawned
 * instance gets its own DecrementSpawnedCount component. When that component's OnDespawned runs,
 * it finds the owner's BehaviorTree, looks up the count variable by name, lowers it and then
 * removes itself. This way the count falls again as spawned enemies are despawned.
 */
using System;
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;
using Action = BehaviorDesigner.Runtime.Tasks.Action;
using DarkTonic.CoreGameKit;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskDescription("Spawns an enemy instance")]
    [TaskCategory("Eltanix")]
    public partial class SpawnEnemy : Action
    {
        [SerializeField]
        [Tooltip("Reference to the enemy's prefab")] private SharedGameObject m_enemyPrefab;
        [SerializeField]
        [Tooltip("Reference to the Transform that will be used to position the enemy")] private SharedTransform m_enemySpawnPoint;
        [SerializeField]
        [Tooltip("The orientation of the enemy when spawned")] private SharedVector3 m_enemyOrientation;
        [SerializeField]
        [Tooltip("The number of enemies that have been spawned already")] private SharedInt m_enemyCount;
        [SerializeField]
        [Tooltip("The maximum number of enemies that can be spawned")] private SharedInt m_enemyLimit;


        public override TaskStatus OnUpdate()
        {
            var prefab = m_enemyPrefab.Value;
            var position = m_enemySpawnPoint.Value;
            var orientation = m_enemyOrientation.Value;
            // This is the same count < limit test as CanSpawnEnemy. At or above the limit nothing
            // spawns and the task fails.
            if (m_enemyCount.Value < m_enemyLimit.Value)
            {
                // The enemy is spawned through PoolBoss outside any pool, at the spawn point's
                // world position, rotated by the orientation read as Euler angles in degrees.
                var enemy = PoolBoss.SpawnOutsidePool(prefab.transform, position.position, Quaternion.Euler(orientation));
                var handle = enemy.gameObject.AddComponent<DecrementSpawnedCount>();
                // A fresh handle is added to each spawned instance and given this task through
                // Init.
                handle.Init(this);

                ++m_enemyCount.Value;

                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }


        private partial class DecrementSpawnedCount : MonoBehaviour
        {
            private GameObject m_owner = null;
            private string m_enemyCountVariableName = null;


            /// <summary>
            /// Each lookup is guarded: with no owner, no BehaviorTree on it, or no SharedInt under
            /// the stored name, the count is left unchanged but the handle is still removed.
            /// </summary>
            private void OnDespawned()
            {
                if (m_owner)
                {
                    BehaviorTree tree = m_owner.GetComponent<BehaviorTree>();
                    if (tree)
                    {
                        SharedInt count = tree.GetVariable(m_enemyCountVariableName) as SharedInt;
                        if (count != null)
                        {
                            --count.Value;
                        }
                    }
                }

                // Removing the handle means a later despawn of the same instance cannot lower the
                // count a second time.
                Destroy(this);
            }
        }
    }
}
