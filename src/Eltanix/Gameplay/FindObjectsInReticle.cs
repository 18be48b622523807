/*
 * Gathers every object along a forward sphere cast each frame into a fixed buffer and exposes them
 * through Length and an indexer.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class FindObjectsInReticle : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The layers to use when performing the sphere cast")]
        private LayerMask m_mask;

        [SerializeField]
        [Tooltip("The radius to use for the sphere cast")]
        private float m_reticleSize;

        [Tooltip("The maximum number of targets to test with the sphere cast")]
        [SerializeField]
        private int m_maxNumberOfObjects;

        private int m_numHits;
        private RaycastHit[] m_results;

        public GameObject this[int index]
        {
            // Only indices below Length hold this frame's hits; later slots keep results from
            // earlier frames. The hits come in no guaranteed order.
            get { return m_results[index].transform.gameObject; }
        }

        public int Length
        {
            get { return m_numHits; }
        }

        private void Awake()
        {
            m_numHits = 0;
            // The buffer size is fixed here, so changing m_maxNumberOfObjects later has no effect,
            // and hits beyond that count are dropped.
            m_results = new RaycastHit[m_maxNumberOfObjects];
        }

        private void Update()
        {
            Vector3 origin = transform.position;
            float radius = m_reticleSize;
            Vector3 direction = transform.forward;
            RaycastHit[] results = m_results;
            float maxDistance = 1000f;
            int layers = m_mask.value;
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal;
            m_numHits = Physics.SphereCastNonAlloc(origin, radius, direction, results, maxDistance, layers, queryTriggerInteraction);
        }
    }
}
