/*
 * When the pool spawns this object, launches its Rigidbody along the object's forward axis at the
 * configured speed and clears any leftover spin.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(Rigidbody))]
    public class SetVelocityOnSpawned : MonoBehaviour
    {
        [Tooltip("The speed the fireball will move at")]
        [SerializeField]
        private float m_speed;

        private Rigidbody m_rigidbody;

        #region Unity Lifecycle
        private void Awake()
        {
            m_rigidbody = GetComponent<Rigidbody>();
        }
        #endregion

        #region PoolBoss Methods
        private void OnSpawned()
        {
            // This is set on every spawn, not once, because a reused instance keeps the velocity
            // it had before.
            m_rigidbody.velocity = transform.forward * m_speed;
            m_rigidbody.angularVelocity = Vector3.zero;
        }
        #endregion
    }
}
