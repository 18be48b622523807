/*
 * Behavior Designer action that stores one enemy in the defendee shared variable. It searches all
 * GameObjects tagged "Enemy" that carry EnemyPositioning and picks the one in a higher Lane than
 * this enemy with the closest Theta. OnStart caches this enemy's EnemyPositioning for OnUpdate to
 * compare against.
 */
using System;
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;
using Action = BehaviorDesigner.Runtime.Tasks.Action;


namespace Eltanix.BehaviorDesign.Actions
{
    [TaskDescription("Chooses enemy for shielder to defend")]
    [TaskCategory("Eltanix")]
    public class SelectDefendee : Action
    {
        public SharedGameObject targetGameObject;
        public SharedGameObject defendee;

        private EnemyPositioning m_enemyPositioning;


        public override void OnStart()
        {
            var currentGameObject = GetDefaultGameObject(targetGameObject.Value);
            m_enemyPositioning = currentGameObject.GetComponent<EnemyPositioning>();
        }


        public override TaskStatus OnUpdate() {
            GameObject[] allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
            // Cleared first so that a failed search leaves no stale defendee behind.
            defendee.Value = null;
            // Only Theta differences below 180 can be chosen. Because the comparison is strict,
            // ties keep the first enemy found.
            float minPathDif = 180.0f;
            foreach (GameObject enemy in allEnemies) {
                EnemyPositioning newEnemyComponent = enemy.GetComponent<EnemyPositioning>();
                if(newEnemyComponent){
                    float pathDif = Mathf.Abs(m_enemyPositioning.Theta - newEnemyComponent.Theta);
                    bool isCloserTheta = (pathDif < minPathDif); 
                    bool isGreaterLane = (newEnemyComponent.Lane > m_enemyPositioning.Lane);
                    // This enemy itself never qualifies, since its Lane is not greater than its
                    // own. Example: own Theta 30 and Lane 1; A at Theta 50, Lane 2 (gap 20) and B
                    // at Theta 25, Lane 3 (gap 5) give B.
                    if(isCloserTheta && isGreaterLane){
                        minPathDif = pathDif;
                        defendee.Value = newEnemyComponent.gameObject;
                    }
                }
            }
            if (defendee.Value) return TaskStatus.Success;
            return TaskStatus.Failure;
        }
    }
}
