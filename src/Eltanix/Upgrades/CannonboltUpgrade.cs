/*
 * Upgrade asset for Cannonbolt. On Apply it adds m_addedHealth to the Max of the target's HEALTH
 * stat and sets the Max of BLOCK_DAMAGE_PERCENTAGE to m_blockDamagePercentage, then refills each
 * stat's Value to its new Max.
 */
namespace Eltanix.Upgrades
{
   using Gameplay;
   using UnityEngine;

   [CreateAssetMenu(fileName="Cannonbolt Upgrade", menuName="Ben 10/Upgrades/Cannonbolt")]
   public class CannonboltUpgrade : UpgradeAsset
   {
      [SerializeField, Range(0.0f, float.MaxValue), Tooltip("The amount of additional health that Cannonbolt will have")]
      private float m_addedHealth;
      [SerializeField, Range(0.0f, 1.0f), Tooltip("The new percent value for how much damage Cannonbolt will block")]
      private float m_blockDamagePercentage;

      public override void Apply( GameObject target )
      {
         CharacterStats stats = target.GetComponent<CharacterStats>();
         // A target without CharacterStats, or with a stat name GetStat does not find, is skipped
         // without error.
         if ( stats )
         {
            Stat health;
            if ( stats.GetStat( "HEALTH", out health ) )
            {
               health.Max += m_addedHealth;
               health.Value = health.Max;
            }

            Stat blockPercentage;
            if ( stats.GetStat( "BLOCK_DAMAGE_PERCENTAGE", out blockPercentage ) )
            {
               // This assigns rather than adds, so a setting of 0.4 gives a Max and Value of 0.4
               // whatever the stat held before.
               blockPercentage.Max = m_blockDamagePercentage;
               blockPercentage.Value = blockPercentage.Max;
            }
         }
      }
   }
}
