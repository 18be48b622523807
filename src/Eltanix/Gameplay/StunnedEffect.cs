/*
 * Status effect asset that stuns a target by setting the IsStunned variable of its BehaviorTree to
 * true when applied and false when removed, with no per-tick work. Make creates a fresh
 * ApplyStunnedEffect for each StatusEffects entry, and each one keeps a reference back to this
 * asset, which supplies its timing.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace Eltanix.Gameplay
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "StunnedEffect", menuName = "Ben 10/Status Effects/Stunned Effect")]
    public class StunnedEffect : BaseStatusEffect
    {
        /// <summary>
        /// Overwrites the asset's stored duration with STUN_DURATION when that stat exists;
        /// otherwise the old value stays. Because this changes the shared asset, every later
        /// application of it uses the new value.
        /// </summary>
        public void SetDurationFromStats(CharacterStats characterStats)
        {
            Stat stunDuration;
            if (characterStats.GetStat("STUN_DURATION", out stunDuration))
            {
                m_duration = stunDuration.Value;
            }
        }

        public override IStatusEffect Make()
        {
            return new ApplyStunnedEffect(this);
        }

        private class ApplyStunnedEffect : IStatusEffect
        {
            private StunnedEffect m_asset;
            public ApplyStunnedEffect(StunnedEffect asset)
            {
                m_asset = asset;
            }

            public BaseStatusEffect Asset { get { return m_asset; } }

            public void OnAdded(GameObject target)
            {
                // Targets without a BehaviorTree are left untouched.
                var behavior = target.GetComponent<BehaviorTree>();

                if (behavior)
                {
                    var sharedVariable = behavior.GetVariable("IsStunned");
                    sharedVariable.SetValue(true);
                }
            }

            public void OnUpdated(GameObject target)
            {
            }

            public void OnRemoved(GameObject target)
            {
                var behavior = target.GetComponent<BehaviorTree>();

                if (behavior)
                {
                    var sharedVariable = behavior.GetVariable("IsStunned");
                    sharedVariable.SetValue(false);
                }
            }
        }
    }
}
