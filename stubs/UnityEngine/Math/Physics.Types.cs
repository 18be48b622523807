// Stand-in for UnityEngine's physics result types: RaycastHit, ContactPoint, Collision.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Vector3 barycentricCoordinate { get; set; }
        public int triangleIndex => -1;
        public Vector2 textureCoord => Vector2.zero;
        internal Collider m_Collider;
        public Collider collider => m_Collider;
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
        public Rigidbody rigidbody => m_Collider != null ? m_Collider.attachedRigidbody : null;
    }

    public struct ContactPoint
    {
        // Stand-in constructor: contacts come from the host or a test, as the engine would send them.
        public ContactPoint(Vector3 point, Vector3 normal, Collider thisCollider, Collider otherCollider, float separation = 0f)
        { this.point = point; this.normal = normal; this.thisCollider = thisCollider; this.otherCollider = otherCollider; this.separation = separation; }
        public Vector3 point { get; }
        public Vector3 normal { get; }
        public Collider thisCollider { get; }
        public Collider otherCollider { get; }
        public float separation { get; }
    }

    public class Collision
    {
        ContactPoint[] m_Contacts;

        public Collision() { m_Contacts = new ContactPoint[0]; }
        // Stand-in constructor: the host or a test builds the collision it delivers with OnCollisionEnter etc.
        public Collision(Collider other, ContactPoint[] contacts = null, Vector3 relativeVelocity = default, Vector3 impulse = default)
        {
            collider = other; m_Contacts = contacts ?? new ContactPoint[0];
            this.relativeVelocity = relativeVelocity; this.impulse = impulse;
        }

        public Collider collider { get; }
        public Vector3 relativeVelocity { get; }
        public Vector3 impulse { get; }
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;
        public GameObject gameObject => collider != null ? (rigidbody != null ? rigidbody.gameObject : collider.gameObject) : null;
        public ContactPoint[] contacts => (ContactPoint[])m_Contacts.Clone();
        public int contactCount => m_Contacts.Length;
        public ContactPoint GetContact(int index) => m_Contacts[index];
        public int GetContacts(ContactPoint[] dest) { int n = Math.Min(dest.Length, m_Contacts.Length); Array.Copy(m_Contacts, dest, n); return n; }
    }
}
