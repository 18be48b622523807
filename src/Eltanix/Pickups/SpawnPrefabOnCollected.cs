/*
 * Spawns a configured prefab outside the pool when collection ends, at a chosen spawn point and
 * facing this object's forward direction, optionally parenting it to this object.
 */
namespace Eltanix.Pickups
{
    using DarkTonic.CoreGameKit;
    using UnityEngine;

    [RequireComponent(typeof(Collectible))]
    public class SpawnPrefabOnCollected : MonoBehaviour
    {
        [Tooltip("The prefab that will be spawned on collection")]
        [SerializeField]
        private Transform m_prefab = null;
        [Tooltip("The position at which to spawn the prefab")]
        [SerializeField]
        private Transform m_spawnPoint = null;
        [Tooltip("Should the prefab be parented to this GameObject?")]
        [SerializeField]
        private bool m_parentToGameObject = false;

        private Collectible m_collectible = null;

        private void Awake()
        {
            m_collectible = GetComponent<Collectible>();
        }

        private void Start()
        {
            // Subscribed in Start, after the Collectible's Awake has created the event.
            m_collectible.OnCollectionEnd.AddListener(OnCollected);
        }

        private void OnDestroy()
        {
            m_collectible.OnCollectionEnd.RemoveListener(OnCollected);
        }

        private void OnCollected(Collectible collectible)
        {
            // m_spawnPoint supplies only the position; its rotation is unused.
            Vector3 position = m_spawnPoint.position;
            // LookRotation of the forward vector with the default up keeps the facing but drops
            // any roll about that axis.
            Quaternion rotation = Quaternion.LookRotation(transform.forward);

            Transform instance = PoolBoss.SpawnOutsidePool(m_prefab, position, rotation);

            if (m_parentToGameObject)
            {
                instance.parent = transform;
            }
        }
    }
}
