/*
 * Behavior Designer conditional that succeeds when a Renderer's bounds overlap the main camera's
 * view frustum. The Renderer is cached in OnAwake from m_object, or from the task's own GameObject
 * when that is unset.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;

namespace Eltanix.BehaviorDesign.Conditionals
{
    [TaskDescription("This Conditional returns Success if enemy is in view of the Camera")]
    [TaskCategory("Eltanix")]
    public class InPlayerView : Conditional
    {
        [UnityEngine.Tooltip("The GameObject with the Renderer component")]
        [SerializeField] private SharedGameObject m_object;
        private Renderer m_renderer = null;


        public override void OnAwake()
        {
            var currentGameObject = GetDefaultGameObject(m_object.Value);
            m_renderer = currentGameObject.GetComponent<Renderer>();
        }


        public override TaskStatus OnUpdate()
        {
            // The planes are rebuilt on every update from Camera.main, so the test follows camera
            // movement. Only bounds are tested, so an object hidden behind others, or only partly
            // on screen, still counts as in view.
            Plane[] frustum = GeometryUtility.CalculateFrustumPlanes(Camera.main);
            bool inView = GeometryUtility.TestPlanesAABB(frustum, m_renderer.bounds);
            return inView ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
