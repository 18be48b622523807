/*
 * Defines a status-effect asset that raises a character's DAMAGE_MULTIPLIER stat while the effect
 * is active. Make gives each application its own ApplyDamageBoostEffect bound to the shared asset.
 * OnAdded adds the configured amount to the stat's Max and OnRemoved subtracts it, so the two
 * calls must be paired on the same target to leave the stat where it began.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "Damage Boost Effect", menuName = "Ben 10/Status Effects/Damage Boost Effect")]
    public class DamageBoostEffect : BaseStatusEffect
    {
        [Tooltip("The damage multiplier that will be applied by this status effect")]
        [SerializeField]
        private float m_damageMultiplier;

        public override IStatusEffect Make()
        {
            return new ApplyDamageBoostEffect(this);
        }

        private class ApplyDamageBoostEffect : IStatusEffect
        {
            private DamageBoostEffect m_asset;

            public ApplyDamageBoostEffect(DamageBoostEffect asset)
            {
                m_asset = asset;
            }

            public BaseStatusEffect Asset
            {
                get { return m_asset; }
            }

            public void OnAdded(GameObject target)
            {
                CharacterStats characterStats = target.GetComponent<CharacterStats>();
                if (characterStats && characterStats.GetStat("DAMAGE_MULTIPLIER", out Stat damageMultiplier))
                {
                    // Both Max and Value move. With Max 1 and m_damageMultiplier 0.5, both become
                    // 1.5, and any earlier change to Value is overwritten by the new Max. Targets
                    // without CharacterStats or without the stat are left untouched.
                    damageMultiplier.Max += m_asset.m_damageMultiplier;
                    damageMultiplier.Value = damageMultiplier.Max;
                }
            }

            public void OnUpdated(GameObject target)
            {
            }

            public void OnRemoved(GameObject target)
            {
                CharacterStats characterStats = target.GetComponent<CharacterStats>();
                if (characterStats && characterStats.GetStat("DAMAGE_MULTIPLIER", out Stat damageMultiplier))
                {
                    // Reverses OnAdded: a Max of 1.5 drops back to 1 and Value is reset to it.
                    damageMultiplier.Max -= m_asset.m_damageMultiplier;
                    damageMultiplier.Value = damageMultiplier.Max;
                }
            }
        }
    }
}
