/*
 * Behavior Designer task that keeps a shared bool in step with contact against objects on one
 * named layer. The collision and trigger enter callbacks set the bool to true, and the matching
 * exit callbacks set it to false. OnUpdate always returns Failure, so the result is read from the
 * shared bool rather than from the task status.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Eltanix.BehaviorDesign.Conditionals
{
    [TaskDescription("This task can used to check if you are colliding with a Rigidbody/Trigger on the specified layer")]
    [TaskCategory("Eltanix")]
    public class IsColliding : Action
    {
        [BehaviorDesigner.Runtime.Tasks.Tooltip("The layer that will be tested against")]
        [SerializeField]
        private string m_layerName = default;

        [BehaviorDesigner.Runtime.Tasks.Tooltip("Boolean indicating if we are colliding with a GameObject on the specified layer")]
        [SerializeField]
        private SharedBool m_isColliding = default;

        /// <summary>
        /// The number returned by LayerMask.NameToLayer
        /// </summary>
        private int m_layerMask = default;

        /// <summary>
        /// The bool is cleared before any contact. NameToLayer returns a layer index, not a bit
        /// mask, and returns -1 for an unknown name, which matches no object.
        /// </summary>
        public override void OnAwake()
        {
            // reset bool
            m_isColliding.Value = false;

            // get the integer value from LayerMask
            m_layerMask = LayerMask.NameToLayer(m_layerName);
        }

        public override void OnCollisionEnter(Collision other)
        {
            int layer = other.gameObject.layer;
            if (m_layerMask == layer)
            {
                m_isColliding.Value = true;
            }
        }

        /// <summary>
        /// The bool is a single flag, not a count: if two objects on the layer touch and one
        /// leaves, this sets false while the other still touches.
        /// </summary>
        public override void OnCollisionExit(Collision other)
        {
            int layer = other.gameObject.layer;
            if (m_layerMask == layer)
            {
                m_isColliding.Value = false;
            }
        }

        public override void OnTriggerEnter(Collider other)
        {
            int layer = other.gameObject.layer;
            if (m_layerMask == layer)
            {
                m_isColliding.Value = true;
            }
        }

        public override void OnTriggerExit(Collider other)
        {
            int layer = other.gameObject.layer;
            if (m_layerMask == layer)
            {
                m_isColliding.Value = false;
            }
        }

        public override TaskStatus OnUpdate()
        {
            return TaskStatus.Failure;
        }
    }
}
