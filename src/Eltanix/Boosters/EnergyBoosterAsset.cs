/*
 * Turns two parallel designer-edited arrays into a lookup from character type to recharge rate
 * when the asset is enabled. On Apply, it uses the target's type to add that character's rate to
 * its recharge stat and to set its per-token bonus stat. OnEnable must have built the lookup
 * before Apply runs.
 */
using UnityEngine;
using System.Collections.Generic;

using Eltanix.Gameplay;

namespace Eltanix.Boosters
{
    // <summary>
    // Boosters that affect character energy
    // </summary>

    [CreateAssetMenu(fileName = "Energy Booster", menuName = "Ben 10/Boosters/Energy Booster")]
    public class EnergyBoosterAsset : BoosterAsset
    {
        [SerializeField]
        [Tooltip("Flat bonus amount added with each Omnitrix token collected")]
        private float m_bonusChargePerOmnitrixToken;
        
        [Tooltip("Array of all available characters")]
        [SerializeField]
        private AlienFormType[] m_characters = new AlienFormType[]
        {
            AlienFormType.BEN,
            AlienFormType.CANNONBOLT,
            AlienFormType.DIAMONDHEAD,
            AlienFormType.FOUR_ARMS,
            AlienFormType.GREY_MATTER,
            AlienFormType.HEATBLAST,
            AlienFormType.OVERFLOW,
            AlienFormType.SHOCK_ROCK,
            AlienFormType.STINKFLY,
            AlienFormType.WILDVINE,
            AlienFormType.XLR8,
        };

        [Tooltip("Array of omnitrix recharge rate values")]
        [SerializeField]
        private float[] m_omnitrixRechargeRates = new float[11];

        private Dictionary<AlienFormType, float> m_characterToOmnitrixRechargeRate;

        private void OnEnable()
        {
            // Rebuilt from the arrays on each enable, discarding any earlier entries.
            m_characterToOmnitrixRechargeRate = new Dictionary<AlienFormType, float>();

            // Pairs entries by index and ignores the extras: with 11 characters and 9 rates, the
            // last two characters get no entry.
            int count = Mathf.Min(m_characters.Length, m_omnitrixRechargeRates.Length);
            for (int i = 0; i < count; ++i)
            {
                var type = m_characters[i];
                var rate = m_omnitrixRechargeRates[i];
                // Add throws ArgumentException if a character appears twice in the array.
                m_characterToOmnitrixRechargeRate.Add(type, rate);
            }            
        }

        public override void Apply(GameObject obj)
        {
            var info = obj.GetComponent<AlienFormInfo>();
            var stats = obj.GetComponent<CharacterStats>();

            // Both components are required; if either is missing, the object is left untouched.
            if (info && stats) 
            {
                if (stats.GetStat("OMNITRIX_RECHARGE_RATE", out Stat rechargeRate))
                {
                    // Additive, so each Apply raises the rate (and its cap) again; the indexer
                    // throws KeyNotFoundException for a type that has no entry.
                    float rate = m_characterToOmnitrixRechargeRate[info.Type];
                    rechargeRate.Max += rate;
                    rechargeRate.Value += rate;
                }

                if (stats.GetStat("BONUS_OMNITRIX_CHARGE", out Stat bonusCharge))
                {
                    // Overwritten rather than added, so repeated applies leave the bonus
                    // unchanged.
                    bonusCharge.Value = bonusCharge.Max = m_bonusChargePerOmnitrixToken;
                }
            }
        }
    }
}
