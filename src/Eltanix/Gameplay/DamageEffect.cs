/*
 * Defines a status-effect asset that deals a fixed amount of elemental damage each time the effect
 * is updated. Make gives each application its own ApplyDamageEffect. OnAdded caches the target's
 * Health, every OnUpdated builds a DamageInfo from the asset's amount and element with the asset
 * itself as source, and OnRemoved drops the cached reference.
 */
using System;
using UnityEngine;

namespace Eltanix.Gameplay
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "DamageEffect", menuName = "Ben 10/Status Effects/Damage Effect")]
    public class DamageEffect : BaseStatusEffect
    {
        [SerializeField]
        [Tooltip("The amount of damage this effect will inflict when applied")]
        private float m_damageAmount;

        [Tooltip("The elemental damage type this attack will inflict")]
        [SerializeField]
        private Elements m_elementalDamageType = Elements.NORMAL;

        public override IStatusEffect Make()
        {
            return new ApplyDamageEffect(this);
        }

        private class ApplyDamageEffect : IStatusEffect
        {
            private DamageEffect m_asset;
            /// <summary>
            /// Cached per application rather than on the shared asset, so several targets can carry
            /// the effect at once.
            /// </summary>
            private Health m_targetHealth;

            public ApplyDamageEffect(DamageEffect asset)
            {
                m_asset = asset;
            }

            public BaseStatusEffect Asset
            {
                get { return m_asset; }
            }

            public void OnAdded(GameObject target)
            {
                m_targetHealth = target.GetComponent<Health>();
            }

            public void OnUpdated(GameObject target)
            {
                DamageInfo damageInfo = new DamageInfo
                {
                    DamageAmount = m_asset.m_damageAmount,
                    DamageType = m_asset.m_elementalDamageType,
                    DamageSource = m_asset
                };

                // Uses the Health cached in OnAdded, so OnAdded must run before the first update.
                m_targetHealth.ApplyDamage(damageInfo);
            }

            public void OnRemoved(GameObject target)
            {
                m_targetHealth = null;
            }
        }
    }
}
