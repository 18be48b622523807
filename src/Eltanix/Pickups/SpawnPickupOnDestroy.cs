/*
 * Drops loot when this object is destroyed during play: it rolls its LootTable and spawns an
 * energy or token prefab outside the pool at this position, copying the entry's values in.
 * Destruction caused by quitting or by the scene unloading is skipped.
 */
namespace Eltanix.Pickups
{
    using DarkTonic.CoreGameKit;
    using UnityEngine;

    public class SpawnPickupOnDestroy : MonoBehaviour
    {
        [Tooltip("The Loot Table to pull from when this GameObject is destroyed.")]
        [SerializeField]
        private LootTable m_table = null;
        [Tooltip("The prefab to instantiate if PickupType.OMNITRIX_ENERGY is dropped.")]
        [SerializeField]
        private Transform m_omnitrixEnergyPrefab = null;
        [Tooltip("The prefab to instantiate if PickupType.OMNITRIX_TOKENS is dropped.")]
        [SerializeField]
        private Transform m_omnitrixTokenPrefab = null;

        /// <summary>
        /// Set by OnApplicationQuit, which Unity sends before the OnDestroy calls of shutdown.
        /// </summary>
        private bool m_isApplicationQuitting = false;

        private void Awake()
        {
            m_isApplicationQuitting = false;
        }

        private void OnApplicationQuit()
        {
            m_isApplicationQuitting = true;
        }

        private void OnDestroy()
        {
            // Both checks keep teardown from spawning objects: on quit the flag is set, and during
            // a scene unload the scene reports that it is no longer loaded.
            if (!m_isApplicationQuitting && gameObject.scene.isLoaded)
            {
                Pickup selectedPickup = m_table.SelectRandomPickup();
                SpawnPickup(selectedPickup);
            }
        }

        private void SpawnPickup(Pickup pickup)
        {
            switch (pickup.Type)
            {
                case PickupType.NONE:
                    break;
                case PickupType.OMNITRIX_ENERGY:
                    {
                        // The prefab must carry an OmnitrixEnergy component, and the token prefab
                        // an OmnitrixTokens one, or Initialize is called on null.
                        Transform newEnergy = PoolBoss.SpawnOutsidePool(m_omnitrixEnergyPrefab, transform.position, Quaternion.identity);
                        OmnitrixEnergy energyInterface = newEnergy.GetComponent<OmnitrixEnergy>();
                        energyInterface.Initialize(pickup);
                    }
                    break;
                case PickupType.OMNITRIX_TOKENS:
                    {
                        Transform newToken = PoolBoss.SpawnOutsidePool(m_omnitrixTokenPrefab, transform.position, Quaternion.identity);
                        OmnitrixTokens tokenInterface = newToken.GetComponent<OmnitrixTokens>();
                        tokenInterface.Initialize(pickup);
                    }
                    break;
                // NONE and any unhandled type spawn nothing.
                default:
                    break;
            }
        }
    }
}
