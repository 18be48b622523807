using UnityEngine;

namespace Eltanix.Animation
{
    /// <summary>
    /// State behaviour used to set a boolean on the Animator controller
    /// </summary>
    public class SetBoolOnExit : StateMachineBehaviour
    {
        /// <summary>
        /// The name of the boolean to set
        /// </summary>
        [SerializeField]
        private string m_name = default;

        /// <summary>
        /// The value of the boolean to set
        /// </summary>
        [SerializeField]
        private bool m_value = default;

        /// <summary>
        /// This is called every time the animation state exits
        /// </summary>
        /// <param name="animator">The Animator that this state belongs to</param>
        /// <param name="stateInfo">Contains the duration of the state</param>
        /// <param name="layerIndex">The layer index if we are using layers with our Animator</param>
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // set the desired boolean
            animator.SetBool(m_name, m_value);
        }
    }
}
