/*
 * Booster asset that sets a character's OMNITRIX_TOKEN_MULTIPLIER and BONUS_OMNITRIX_TOKENS stats.
 * Each stat is set only if it is present in the character's CharacterStats.
 */
using UnityEngine;
using Eltanix.Gameplay;

namespace Eltanix.Boosters
{
    [CreateAssetMenu(fileName = "Currency Booster", menuName = "Ben 10/Boosters/Currency Booster")]
    public class CurrencyBoosterAsset : BoosterAsset
    {
        [Tooltip("Multiplier applied to base Omnitrix token amount")]
        [SerializeField] private float m_omnitrixTokenMultiplier = 1f;
        [Tooltip("Flat amount of Omnitrix tokens to add")]
        [SerializeField] private float m_bonusOmnitrixTokens = 0f;


        public override void Apply(GameObject obj)
        {
            CharacterStats stats = obj.GetComponent<CharacterStats>();
            if (stats)
            {
                Stat stat;
                if (stats.GetStat("OMNITRIX_TOKEN_MULTIPLIER", out stat))
                {
                    // Both maximum and current value are overwritten, not combined, so a
                    // multiplier of 2 leaves the stat at 2 whatever it held before. The bonus
                    // below is set the same way.
                    stat.Value = stat.Max = m_omnitrixTokenMultiplier;
                }

                if (stats.GetStat("BONUS_OMNITRIX_TOKENS", out stat))
                {
                    stat.Value = stat.Max = m_bonusOmnitrixTokens;
                }
            }
        }
    }
}
