/*
 * Behavior Designer conditional that succeeds when the player, found as the object tagged
 * MainCamera, is inside this character's view frustum. The player must also be the first thing hit
 * by a ray cast from the character toward it. OnAwake caches the CharacterVision settings and the
 * player's Collider. OnUpdate builds a world-to-view matrix from the character's transform and
 * combines it with a perspective projection from those settings into frustum planes. It then tests
 * the player's bounds against those planes and casts the ray.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Eltanix.Gameplay;

namespace Eltanix.BehaviorDesign.Conditionals
{
	[TaskCategory("Eltanix")]
    [TaskDescription("This Conditional returns Success if enemy has line of sight to the player")]
    public class InLineOfSight : Conditional
    {
        // The character vision component
        private CharacterVision m_characterVision = null;
        /// <summary>
        /// The player's collider supplies both the bounds for the frustum test and the target point
        /// for the ray.
        /// </summary>
        private Collider m_playerCollider = null;


        // Initialization
        public override void OnAwake()
        {
            m_characterVision = gameObject.GetComponent<CharacterVision>();

            // The player must be tagged MainCamera and carry a Collider on that same object.
            GameObject player = GameObject.FindGameObjectWithTag("MainCamera");
            m_playerCollider = player.GetComponent<Collider>();
        }


        // On update we need to return success or failure
        public override TaskStatus OnUpdate()
        {
            // The inverse of the character's position and rotation, at unit scale, maps world
            // points into the character's local space.
            Matrix4x4 worldToCharacter = Matrix4x4.Inverse(Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one));

            // Flip the z component of the frustum's co-ordinate system
            worldToCharacter.m20 *= -1.0f;
            // Matrix4x4.Perspective expects a view space looking down -z, while the character
            // looks along its local +z, so the whole third row is negated.
            worldToCharacter.m21 *= -1.0f;
            worldToCharacter.m22 *= -1.0f;
            worldToCharacter.m23 *= -1.0f;

            // Create and normalize frustum planes
            Matrix4x4 projection = Matrix4x4.Perspective(m_characterVision.FieldOfView, m_characterVision.AspectRatio, m_characterVision.NearPlane, m_characterVision.FarPlane);
            // The planes come from projection times view, so they bound the character's view cone
            // in world space.
            Plane[] frustum = GeometryUtility.CalculateFrustumPlanes(projection * worldToCharacter);

            bool inView = GeometryUtility.TestPlanesAABB(frustum, m_playerCollider.bounds);
            RaycastHit hit;
            // The ray runs from the character toward the centre of the player's bounds with no
            // length limit, and it is only cast once the frustum test has passed.
            if (inView && Physics.Raycast(transform.position, m_playerCollider.bounds.center - transform.position, out hit))
            {
                // The task succeeds only if the first collider hit belongs to an object tagged
                // MainCamera, so anything in between blocks sight.
                if (hit.transform.CompareTag("MainCamera"))
                {
                    return TaskStatus.Success;
                }
            }

            return TaskStatus.Failure;
        }
    }
}
