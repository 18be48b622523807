// Stand-in for UnityEngine's physics result types: RaycastHit, Collision.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        internal Collider m_Collider;
        public Collider collider => m_Collider;
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
    }

    public class Collision
    {
        // Stand-in constructor: the contact step (or a test) builds the collision it delivers with OnCollisionEnter etc.
        public Collision(Collider other) { collider = other; }

        public Collider collider { get; }
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public GameObject gameObject => collider != null ? (rigidbody != null ? rigidbody.gameObject : collider.gameObject) : null;
    }
}
