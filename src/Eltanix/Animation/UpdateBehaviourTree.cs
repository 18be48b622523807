using UnityEngine;
using BehaviorDesigner.Runtime;

namespace Eltanix.Animation
{
    public class UpdateBehaviourTree : StateMachineBehaviour
    {
        /// <summary>
        /// Variable used to poll the BehaviorTree on the Animator GameObject
        /// </summary>
        private BehaviorTree m_behaviorTree = default;

        /// <summary>
        /// Method used to find the cached BehaviorTree component
        /// </summary>
        /// <param name="obj">The GameObject that called one of our animation triggers</param>
        /// <returns>Boolean indicating if we found the BehaviorTree component</returns>
        private bool FindBehaviorTree(GameObject obj)
        {
            // check if m_behaviorTree is not null
            if (m_behaviorTree != null)
            {
                // we found the BehaviorTree
                return true;
            }

            // search for the component
            m_behaviorTree = obj.GetComponentInParent<BehaviorTree>();

            // check if the component was found
            if (m_behaviorTree != null)
            {
                // we found the BehaviorTree
                return true;
            }

            // search for the component on the game object
            m_behaviorTree = obj.GetComponent<BehaviorTree>();

            // check if the component was found
            if (m_behaviorTree != null)
            {
                // we found the BehaviorTree
                return true;
            }

            // search for the component in the children of the game object
            m_behaviorTree = obj.GetComponentInChildren<BehaviorTree>();

            // check if the component was found
            if (m_behaviorTree != null)
            {
                // we found the BehaviorTree
                return true;
            }

            // we did not find the BehaviorTree
            return false;
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // check if we found the BehaviorTree
            if (FindBehaviorTree(animator.gameObject))
            {
                // send an event
                m_behaviorTree.SendEvent("OnStateEnter");
            }
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // check if we found the BehaviorTree
            if (FindBehaviorTree(animator.gameObject))
            {
                // send an event
                m_behaviorTree.SendEvent("OnStateUpdate");
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // check if we found the BehaviorTree
            if (FindBehaviorTree(animator.gameObject))
            {
                // send an event
                m_behaviorTree.SendEvent("OnStateExit");
            }
        }
    }
}
