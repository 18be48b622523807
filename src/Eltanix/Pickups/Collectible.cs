/*
 * Moves a pooled pickup through collection: each spawn resets it to a still, non-homing state on
 * INACTIVE_COLLECTIBLES, Collect starts homing toward a target on ACTIVE_COLLECTIBLES and raises
 * OnCollectionStart, and the first collision or trigger contact raises OnCollectionEnd and
 * despawns it through PoolBoss.
 */
namespace Eltanix.Pickups
{
    using Eltanix.Events;
    using Eltanix.Gameplay;
    using DarkTonic.CoreGameKit;
    using UnityEngine;

    [RequireComponent(typeof(Homing))]
    [RequireComponent(typeof(Rigidbody))]
    public class Collectible : MonoBehaviour
    {
        public class OnCollectedEvent : UnityEngine.Events.UnityEvent<Collectible> { }
        private const string INACTIVE_COLLECTIBLES = "INACTIVE_COLLECTIBLES";
        private const string ACTIVE_COLLECTIBLES = "ACTIVE_COLLECTIBLES";
        
        private bool m_isCollected = false;
        private Homing m_homing = null;
        private Rigidbody m_rigidbody = null;

        public OnCollectedEvent OnCollectionStart { get; private set; }
        public OnCollectedEvent OnCollectionEnd { get; private set; }

        /// <summary>
        /// Both events are created here, so other components on this object should subscribe in
        /// Start or later, once every Awake has run.
        /// </summary>
        private void Awake()
        {
            OnCollectionStart = new OnCollectedEvent();
            OnCollectionEnd = new OnCollectedEvent();
            m_homing = GetComponent<Homing>();
            m_rigidbody = GetComponent<Rigidbody>();
        }


        private void OnSpawned()
        {
            m_homing.enabled = false;
            m_isCollected = false;
            m_rigidbody.velocity = Vector3.zero;
            m_rigidbody.angularVelocity = Vector3.zero;
            gameObject.layer = LayerMask.NameToLayer(INACTIVE_COLLECTIBLES);
        }

        public bool Collect(Transform target)
        {
            bool result = false;

            // An enabled Homing means a collection is already under way, so only the first call
            // per spawn returns true and fires OnCollectionStart; later calls return false and
            // change nothing.
            if (!m_homing.enabled)
            {
                result = true;
                m_homing.Target = target;
                m_homing.enabled = true;
                gameObject.layer = LayerMask.NameToLayer(ACTIVE_COLLECTIBLES);
                OnCollectionStart.Invoke(this);
            }

            return result;
        }

        private void OnCollisionEnter(Collision other)
        {
            // The flag lets only the first contact end collection, even when collision and trigger
            // callbacks both arrive; the end event fires before the despawn call.
            if (!m_isCollected)
            {
                m_isCollected = true;
                OnCollectionEnd.Invoke(this);
                PoolBoss.Despawn(transform, false);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!m_isCollected)
            {
                m_isCollected = true;
                OnCollectionEnd.Invoke(this);
                PoolBoss.Despawn(transform, false);
            }
        }
    }
}
