/*
 * Upgrade asset for Shock Rock. On Apply it increases the Max of the target's HEALTH stat by
 * m_addedHealth and reduces the Max of SPECIAL_ABILITY_COOLDOWN by m_specialAbilityDuration. It
 * then sets each Value to its new Max.
 */
namespace Eltanix.Upgrades
{
   using Gameplay;
   using UnityEngine;

   [CreateAssetMenu(fileName="Shock Rock Upgrade", menuName="Ben 10/Upgrades/Shock Rock")]
   public class ShockRockUpgrade : UpgradeAsset
   {
      [SerializeField, Range(0.0f, float.MaxValue), Tooltip("The amount of additional health that Shock Rock will have")]
      private float m_addedHealth;
      [SerializeField, Range(0.0f, float.MaxValue), Tooltip("The new duration (in seconds) of Shock Rock's special ability cooldown")]
      private float m_specialAbilityDuration;

      public override void Apply( GameObject target )
      {
         CharacterStats stats = target.GetComponent<CharacterStats>();
         // Without CharacterStats the method does nothing; a stat GetStat cannot find is skipped
         // by itself.
         if ( stats )
         {
            Stat health;
            if ( stats.GetStat( "HEALTH", out health ) )
            {
               health.Max += m_addedHealth;
               // Setting Value after Max leaves the character at full health with the new ceiling.
               health.Value = health.Max;
            }
            
            Stat specialAbilityCooldown;
            if ( stats.GetStat( "SPECIAL_ABILITY_COOLDOWN", out specialAbilityCooldown ) )
            {
               // For example, a Max of 6 with 2 here becomes 4; the result is not clamped here.
               specialAbilityCooldown.Max -= m_specialAbilityDuration;
               specialAbilityCooldown.Value = specialAbilityCooldown.Max;
            }
         }
      }
   }
}
