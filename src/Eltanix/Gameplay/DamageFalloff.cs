/*
 * Turns the horizontal distance of the reticle's current target from the world origin into a
 * damage percentage through an editable curve. The target is kept in sync by
 * FindGameObjectInReticle's change event, which is subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class DamageFalloff : MonoBehaviour
    {
        [Tooltip("A reference to the player's FindGameObjectInReticle script")]
        [SerializeField]
        private FindGameObjectInReticle m_findGameObjectInReticle;

        [Tooltip("Determines the rate of damage falloff")]
        [SerializeField]
        private AnimationCurve m_damageFalloff;

        private GameObject m_target;

        public float DamagePercentage
        {
            get
            {
                if (m_target)
                {
                    Vector3 targetPosition = m_target.transform.position;
                    // Height is dropped so only the distance around the vertical axis counts,
                    // matching how EnemyPositioning derives a lane from x and z.
                    Vector3 p0 = new Vector3(targetPosition.x, 0f, targetPosition.z);

                    // The source range runs from one lane width to three, which is 10 to 30 while
                    // LANE_DIFFERENCE is 10. Clamping keeps targets nearer or farther than that at
                    // the curve's ends.
                    float normalized = AttackUtils.MapRange(EnemyPositioning.LANE_DIFFERENCE, EnemyPositioning.LANE_DIFFERENCE * 3f, p0.magnitude, 0f, 1f);
                    normalized = Mathf.Clamp01(normalized);
                    return m_damageFalloff.Evaluate(normalized);
                }

                // Returns zero when nothing is targeted.
                return 0f;
            }
        }

        private void Start()
        {
            m_findGameObjectInReticle.OnTargetChanged.AddListener(OnTargetChanged);
            m_target = m_findGameObjectInReticle.Target;
        }

        private void OnDestroy()
        {
            m_findGameObjectInReticle.OnTargetChanged.RemoveListener(OnTargetChanged);
        }

        private void OnTargetChanged(GameObject current, GameObject previous)
        {
            m_target = current;
        }
    }
}
