/*
 * Upgrade asset for Heatblast. On Apply it adds m_addedHealth to the Max of the target's HEALTH
 * stat and takes m_specialAbilityDuration off the Max of SPECIAL_ABILITY_COOLDOWN. It then sets
 * each Value equal to its new Max.
 */
namespace Eltanix.Upgrades
{
   using Gameplay;
   using UnityEngine;

   [CreateAssetMenu(fileName="Heatblast Upgrade", menuName="Ben 10/Upgrades/Heatblast")]
   public class HeatblastUpgrade : UpgradeAsset
   {
      [SerializeField, Range(0.0f, float.MaxValue), Tooltip("The amount of additional health that Heatblast will have")]
      private float m_addedHealth;
      [SerializeField, Range(0.0f, float.MaxValue), Tooltip("The new duration (in seconds) of Heatblast's special ability cooldown")]
      private float m_specialAbilityDuration;

      public override void Apply( GameObject target )
      {
         CharacterStats stats = target.GetComponent<CharacterStats>();
         // Targets without CharacterStats are left untouched; each stat is changed only if GetStat
         // finds it.
         if ( stats )
         {
            Stat health;
            if ( stats.GetStat( "HEALTH", out health ) )
            {
               health.Max += m_addedHealth;
               // Refilling Value means the upgraded health starts full.
               health.Value = health.Max;
            }

            Stat specialAbilityCooldown;
            if ( stats.GetStat( "SPECIAL_ABILITY_COOLDOWN", out specialAbilityCooldown ) )
            {
               // For example, 12 minus 4 here gives a Max and Value of 8; nothing here clamps the
               // result.
               specialAbilityCooldown.Max -= m_specialAbilityDuration;
               specialAbilityCooldown.Value = specialAbilityCooldown.Max;
            }
         }
      }
   }
}
