/*
 * Draws a two-point line from a start Transform to whatever the reticle currently targets, or to a
 * point ten units straight ahead when nothing is targeted. The target comes from
 * FindGameObjectInReticle's change event, and the line's positions are rewritten every Update.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class DrawLineToTarget : MonoBehaviour
    {
        [Tooltip("The LineRenderer that will be used to draw the line to the target")]
        [SerializeField]
        private LineRenderer m_lineRenderer;

        [Tooltip("Reference to the player's FindGameObjectInReticle component")]
        [SerializeField]
        private FindGameObjectInReticle m_findGameObjectInReticle;

        [Tooltip("The Transform that will be used as reference for the starting point")]
        [SerializeField]
        private Transform m_startPoint;

        private GameObject m_target;
        private Vector3[] m_linePositions;

        private void Awake()
        {
            // Allocated once and reused each frame, so SetPositions is given no new array per
            // frame.
            m_linePositions = new Vector3[]
            {
                Vector3.zero, // start point
                Vector3.zero, // end point
            };
        }

        private void Start()
        {
            // Seeds the target with what the reticle already holds, because the event only fires
            // on later changes.
            OnTargetChanged(m_findGameObjectInReticle.Target, m_findGameObjectInReticle.Target);
            m_findGameObjectInReticle.OnTargetChanged.AddListener(OnTargetChanged);
        }

        private void Update()
        {
            DrawLineTo(m_target);
        }

        private void OnDestroy()
        {
            m_findGameObjectInReticle.OnTargetChanged.RemoveListener(OnTargetChanged);
        }

        private void OnTargetChanged(GameObject current, GameObject previous)
        {
            m_target = current;
        }

        private void DrawLineTo(GameObject target)
        {
            // The default end point is ten units along this object's forward direction, not the
            // start point's.
            Vector3 end = transform.position + transform.forward * 10f;
            if (target)
            {
                // A ProjectileTarget's Target Transform takes precedence over the object's own
                // position, the same choice FindHomingTarget makes.
                ProjectileTarget projectileTarget = target.GetComponent<ProjectileTarget>();
                if (projectileTarget != null)
                {
                    end = projectileTarget.Target.position;
                }
                else
                {
                    end = target.transform.position;
                }                
            }

            m_linePositions[0] = m_startPoint.transform.position;
            m_linePositions[1] = end;
            m_lineRenderer.SetPositions(m_linePositions);
        }
    }
}
