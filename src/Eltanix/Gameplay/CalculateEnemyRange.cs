/*
 * Sorts the object under the reticle into a range bucket every frame and raises OnRangeChanged
 * only when the bucket changes. Targets outside the configured layers leave the value untouched,
 * while having no target resets it to NONE. A target with EnemyPositioning uses its lane rounded
 * up. Any other target uses its distance divided by the lane spacing, rounded up and clamped
 * between MELEE and RANGED. The resulting integer is then matched against the enum's numeric
 * values.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Eltanix.Events;
using Eltanix.Waves;
using DarkTonic.CoreGameKit;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Calculate enemy range
    /// </summary>
    [RequireComponent(typeof(FindGameObjectInReticle))]
    public class CalculateEnemyRange : MonoBehaviour
    {
        public EnemyRangeEvent OnRangeChanged { get; private set; }

        [SerializeField] [Tooltip("The layers to check")]
        LayerMask m_layers;

        EnemyRangeType       m_enemyRangeValue;

        FindGameObjectInReticle m_findEnemyInReticle;

        public EnemyRangeType EnemyRangeValue
        {
            get { return m_enemyRangeValue; }
            set
            {
                var v = value;
                if (v != m_enemyRangeValue)
                {
                    // Listeners run before the field is updated, so during the callback
                    // EnemyRangeValue still returns the old bucket.
                    OnRangeChanged.Invoke(v);
                    m_enemyRangeValue = v;
                }
            }
        }

        private void Awake()
        {
            OnRangeChanged = new EnemyRangeEvent();

            // OnRangeChanged must already exist here, because the setter invokes it.
            EnemyRangeValue = EnemyRangeType.NONE;
            m_findEnemyInReticle = GetComponent<FindGameObjectInReticle>();
        }

        private void Update()
        {
            var target = m_findEnemyInReticle.Target;
            if (target)
            {
                // Turns the layer index into a bit and tests it against the mask; e.g. layer 8
                // tests bit 256.
                var isInLayerMask = ((1 << target.layer) & m_layers.value) != 0;
                if (isInLayerMask)
                {
                    // A large starting value so the first Mathf.Min always takes the computed
                    // range.
                    int range = 1000000;

                    /// Position-based check
                    EnemyPositioning position = target.GetComponent<EnemyPositioning>();
                    if (position)
                    {
                        // Lane values are not clamped, so a lane that rounds to a number matching
                        // no case below leaves the previous bucket in place.
                        range = Mathf.Min(Mathf.CeilToInt(position.Lane), range);
                    }
                    else
                    {
                        /// Distance
                        Vector3 delta = target.transform.position - transform.position;
                        float val = delta.magnitude;
                        // Example: if the distance were 7 and the spacing 3, this gives ceil(2.33)
                        // = 3 before clamping.
                        float mapped = Mathf.Ceil(val / EnemyPositioning.LANE_DIFFERENCE);
                        int otherRange = Mathf.CeilToInt(mapped);
                        otherRange = Mathf.Max(otherRange, (int)EnemyRangeType.MELEE);
                        otherRange = Mathf.Min(otherRange, (int)EnemyRangeType.RANGED);
                        range = Mathf.Min(otherRange, range);
                    }

                    switch (range)
                    {
                        case (int)EnemyRangeType.MELEE:
                            {
                                EnemyRangeValue = EnemyRangeType.MELEE;
                                break;
                            }

                        case (int)EnemyRangeType.MEDIUM:
                            {
                                EnemyRangeValue = EnemyRangeType.MEDIUM;
                                break;
                            }

                        case (int)EnemyRangeType.RANGED:
                            {
                                EnemyRangeValue = EnemyRangeType.RANGED;
                                break;
                            }
                    }
                }

            }
            else
            {
                EnemyRangeValue = EnemyRangeType.NONE;
            }
        }
    }
}
