/*
 * Periodically picks the nearest collider within a radius and hands it to a Homing component as
 * its target. Update starts the FindTarget coroutine whenever none is running. The coroutine waits
 * m_updateRate frames, searches only when the current target is missing or inactive, and clears
 * its handle on exit so the next Update starts another round.
 */
using System.Collections;
using Eltanix.Utils;
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class FindHomingTarget : MonoBehaviour
    {
        [Tooltip("Rate at which this check will be performed (in frames)")]
        [SerializeField]
        private int m_updateRate;

        [SerializeField]
        [Tooltip("The layers to consider when searching for a target")]
        private LayerMask m_mask;

        [SerializeField]
        [Tooltip("The radius of the sphere cast")]
        private float m_radius;

        [Tooltip("The number of GameObjects to utilize in the sphere cast")]
        [SerializeField]
        private int m_numGameObjectsToConsider;

        [Tooltip("The Homing script to be updated")]
        [SerializeField]
        private Homing m_homing;

        private Collider[] m_results;
        private Coroutine m_findTargetRoutine;

        private void Awake()
        {
            // The buffer size caps how many overlaps one search sees; OverlapSphereNonAlloc drops
            // any beyond it.
            m_results = new Collider[m_numGameObjectsToConsider];
        }

        private void OnSpawned()
        {
            // Unity stops a coroutine when its object is deactivated, so the final line never
            // runs. A stale handle would then keep Update from ever starting a new search after
            // the object is reused.
            m_findTargetRoutine = null;
        }

        private void Update()
        {
            if (m_findTargetRoutine == null)
            {
                m_findTargetRoutine = StartCoroutine(FindTarget());
            }
        }

        private IEnumerator FindTarget()
        {
            yield return new WaitForFrames(m_updateRate);

            // An existing target is kept while its GameObject is active in the hierarchy, and no
            // search runs.
            if (!m_homing.Target || !m_homing.Target.gameObject.activeInHierarchy)
            {
                Transform closestTarget = null;
                float closestDistance = float.MaxValue;
                int numHits = Physics.OverlapSphereNonAlloc(transform.position, m_radius, m_results, m_mask.value);
                for (int i = 0; i < numHits; ++i)
                {
                    Collider collider = m_results[i];
                    GameObject asset = collider.gameObject;
                    Transform t = asset.transform;
                    if (!gameObject.activeInHierarchy)
                    {
                        continue;
                    }

                    // Squared distance is enough for comparison and avoids a square root. On a tie
                    // the earlier hit is kept, because the test is strictly less-than.
                    float distance = (t.position.x - transform.position.x) * (t.position.x - transform.position.x) +
                                         (t.position.y - transform.position.y) * (t.position.y - transform.position.y) +
                                         (t.position.z - transform.position.z) * (t.position.z - transform.position.z);

                    if (distance < closestDistance)
                    {
                        closestTarget = t;
                        closestDistance = distance;
                    }
                }

                if (closestTarget)
                {
                    // Aims at the ProjectileTarget's designated Transform when the object has one,
                    // and otherwise at the object itself.
                    ProjectileTarget projectileTarget = closestTarget.GetComponent<ProjectileTarget>();
                    if (projectileTarget != null)
                    {
                        m_homing.Target = projectileTarget.Target;
                    }
                    else
                    {
                        m_homing.Target = closestTarget;
                    }
                }
            }

            m_findTargetRoutine = null;
        }
    }
}
