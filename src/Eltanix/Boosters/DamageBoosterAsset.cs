/*
 * Booster asset that sets the DAMAGE_MULTIPLIER stat in a character's CharacterStats, if that stat
 * is present.
 */
using UnityEngine;
using Eltanix.Gameplay;

namespace Eltanix.Boosters
{
    [CreateAssetMenu(fileName = "Damage Booster", menuName = "Ben 10/Boosters/Damage Booster")]
    public class DamageBoosterAsset : BoosterAsset
    {
        [SerializeField, Tooltip("Damage multiplier that will be applied to every character's attacks")] 
        private float m_damageMultiplier = 1f;


        public override void Apply(GameObject obj)
        {
            CharacterStats stats = obj.GetComponent<CharacterStats>();
            if (stats)
            {
                Stat stat;
                if (stats.GetStat("DAMAGE_MULTIPLIER", out stat))
                {
                    // Both Max and Value are overwritten with the configured multiplier, so 1.5
                    // gives 1.5 regardless of the previous value.
                    stat.Value = stat.Max = m_damageMultiplier;
                }
            }
        }
    }
}
