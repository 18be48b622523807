/*
 * Booster asset that rescales a character's ATTACK_SPEED and SPECIAL_ABILITY_COOLDOWN stats in
 * CharacterStats. Each stat is changed only if it exists, and its current value is then refilled
 * to the new maximum. Objects without CharacterStats are left untouched.
 */
using UnityEngine;
using Eltanix.Gameplay;

namespace Eltanix.Boosters
{
    [CreateAssetMenu(fileName = "Attack Speed Booster", menuName = "Ben 10/Boosters/Attack Speed Booster")]
    public class AttackSpeedBoosterAsset : BoosterAsset
    {
        [Tooltip("The percentage increase in attack speed")]
        [SerializeField] private float m_attackSpeedPercentage = 0f;
        [SerializeField, Tooltip("The flat increase in attack speed")] private float m_attackSpeedFlatAmount = 0f;
        [Tooltip("The percentage decrease in special ability cooldown")]
        [SerializeField] private float m_specialAbilityPercentage = 0f;
        [Tooltip("The flat decrease in special ability cooldown")]
        [SerializeField] private float m_specialAbilityFlatAmount = 0f;


        public override void Apply(GameObject obj)
        {
            CharacterStats unitStats = obj.GetComponent<CharacterStats>();
            if (unitStats)
            {
                Stat stat;
                if (unitStats.GetStat("ATTACK_SPEED", out stat))
                {
                    // The new maximum is the old maximum times m_attackSpeedPercentage minus
                    // m_attackSpeedFlatAmount. For example, Max 2, 1.5 and 0.5 give 2.5. The
                    // cooldown below follows the same rule with its own two fields.
                    stat.Max = stat.Max * m_attackSpeedPercentage - m_attackSpeedFlatAmount;
                    stat.Value = stat.Max;
                }

                if (unitStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out stat))
                {
                    stat.Max = stat.Max * m_specialAbilityPercentage - m_specialAbilityFlatAmount;
                    stat.Value = stat.Max;
                }
            }
        }
    }
}
