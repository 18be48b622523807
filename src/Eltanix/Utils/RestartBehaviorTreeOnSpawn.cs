/*
 * Each time PoolBoss spawns this object, restarts its BehaviorTree so a reused instance does not
 * continue from its previous run.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace Eltanix.Utils
{
    [RequireComponent(typeof(BehaviorTree))]
    public class RestartBehaviorTreeOnSpawn : MonoBehaviour
    {
        ////////////
        /// Variables
        ////////////
        
        private BehaviorTree m_behaviorTree = null;
        
        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Awake this instance.
        /// </summary>
        void Awake()
        {
            m_behaviorTree = this.GetComponent<BehaviorTree>();
        }

        /// <summary>
        /// Raises the spawned event.
        /// </summary>
        void OnSpawned()
        {
            // The flag is raised only around this disable/enable pair and then set back to false,
            // so other restarts keep it off.
            m_behaviorTree.ResetValuesOnRestart = true;
            m_behaviorTree.DisableBehavior();
            m_behaviorTree.EnableBehavior();
            m_behaviorTree.ResetValuesOnRestart = false;
        }
    }
}
