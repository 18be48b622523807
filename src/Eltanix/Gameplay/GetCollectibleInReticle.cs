/*
 * Each frame, when the reticle's current target carries a Collectible, calls Collect on it with
 * m_target as the destination Transform.
 */
using UnityEngine;
using Eltanix.Pickups;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(FindGameObjectInReticle))]
    public class GetCollectibleInReticle : MonoBehaviour
    {
        [Tooltip("The target Transform for the collectible")]
        [SerializeField]
        private Transform m_target;
        private FindGameObjectInReticle m_findEnemy;

        private void Awake()
        {
            m_findEnemy = GetComponent<FindGameObjectInReticle>();
        }

        private void Update()
        {
            GameObject target = m_findEnemy.Target;
            if (target)
            {
                Collectible collectible = target.GetComponent<Collectible>();
                if (collectible != null)
                {
                    // Runs on every frame the collectible stays in the reticle, so Collect may be
                    // called repeatedly for the same object.
                    collectible.Collect(m_target);
                }
            }
        }
    }
}
