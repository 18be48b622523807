/*
 * Tracks the first object hit by a sphere cast along this Transform's forward direction each
 * frame. It raises OnTargetChanged with the new and previous target whenever that changes. Other
 * components either poll Target or subscribe to the event, which is created in Awake, so
 * subscribers must attach in Start or later.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Gameplay
{
    public class FindGameObjectInReticle : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The layers to use when performing the sphere cast")]
        private LayerMask m_mask;
        public class TargetChangedEvent : UnityEvent<GameObject, GameObject>
        {
        }

        private GameObject m_target;
        private TargetChangedEvent m_onTargetChanged;

        [SerializeField]
        private float m_reticleSize = 1f;

        public GameObject Target
        {
            get { return m_target; }

            private set
            {
                GameObject p = m_target;
                m_target = value;
                GameObject c = m_target;

                // The event fires only on a real change, including to and from null, so staying on
                // the same object raises nothing.
                if (c != p)
                {
                    m_onTargetChanged.Invoke(c, p);
                }
            }
        }

        public TargetChangedEvent OnTargetChanged
        {
            get { return m_onTargetChanged; }
        }

        private void Awake()
        {
            m_target = null;
            m_onTargetChanged = new TargetChangedEvent();
        }

        private void Update()
        {
            RaycastHit hit;
            if (PerformSphereCast(out hit))
            {
                // RaycastHit.transform is the hit Rigidbody's Transform when there is one, so the
                // target can be a parent of the collider that was hit.
                Target = hit.transform.gameObject;
            }
            else
            {
                Target = null;
            }
        }

        private bool PerformSphereCast(out RaycastHit info)
        {
            Vector3 o = transform.position;
            float r = m_reticleSize;
            Vector3 d = transform.forward;
            float m = 1000f;
            int l = m_mask.value;
            return Physics.SphereCast(o, r, d, out info, m, l);
        }
    }
}
