/*
 * Gives a collectible a charge value and, when its collection ends, hands itself to the Omnitrix
 * component on the main camera.
 */
namespace Eltanix.Pickups
{
    using Eltanix.Gameplay;
    using UnityEngine;

    [RequireComponent(typeof(Collectible))]
    public class OmnitrixEnergy : MonoBehaviour
    {
        private Omnitrix m_omnitrix = null;
        private Collectible m_collectible = null;

        public float Value { get; private set; }

        private void Awake()
        {
            m_collectible = GetComponent<Collectible>();
        }

        /// <summary>
        /// Requires a MainCamera-tagged object that holds an Omnitrix; without one, the lookups
        /// here or the call in OnCollected throw.
        /// </summary>
        private void Start()
        {
            GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            m_omnitrix = mainCamera.GetComponent<Omnitrix>();
        }

        private void OnSpawned()
        {
            // Subscribed on each spawn and removed on each despawn, so listeners don't pile up as
            // the pooled object is reused.
            m_collectible.OnCollectionEnd.AddListener(OnCollected);
        }

        private void OnDespawned()
        {
            m_collectible.OnCollectionEnd.RemoveListener(OnCollected);
        }

        private void OnCollected(Collectible collectible)
        {
            m_omnitrix.CollectOmnitrixEnergy(this);
        }

        public OmnitrixEnergy Initialize(Pickup pickup)
        {
            Value = pickup.OmnitrixCharge;
            return this;
        }
    }
}
