/*
 * Keeps the scene's CollectibleTracker, found by its CollectibleTracker tag, in step with the
 * pool: each spawn adds this collectible and each despawn removes it.
 */
namespace Eltanix.Pickups
{
    using UnityEngine;

    [RequireComponent(typeof(Collectible))]
    public class RegisterWithCollectibleTracker : MonoBehaviour
    {
        private Collectible m_collectible = null;

        private void Awake()
        {
            m_collectible = GetComponent<Collectible>();
        }

        private void OnSpawned()
        {
            GameObject trackerObj = GameObject.FindGameObjectWithTag("CollectibleTracker");

            // If there is no tagged object or no tracker component, the collectible simply goes
            // untracked.
            if (trackerObj)
            {
                CollectibleTracker tracker = trackerObj.GetComponent<CollectibleTracker>();

                if (tracker)
                {
                    // Add ignores an instance ID that is already present, so repeated spawns stay
                    // a single entry.
                    tracker.Add(m_collectible);
                }
            }
        }

        private void OnDespawned()
        {
            GameObject trackerObj = GameObject.FindGameObjectWithTag("CollectibleTracker");

            if (trackerObj)
            {
                CollectibleTracker tracker = trackerObj.GetComponent<CollectibleTracker>();

                if (tracker)
                {
                    tracker.Remove(m_collectible);
                }
            }
        }
    }
}
