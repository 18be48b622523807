/*
 * Upgrade asset for Wildvine. On Apply it adds m_addedHealth to the Max of the target's HEALTH
 * stat and m_tangledDuration to the Max of STUN_DURATION, then sets each Value to its new Max.
 */
namespace Eltanix.Upgrades
{
   using Gameplay;
   using UnityEngine;

   [CreateAssetMenu(fileName="Wildvine Upgrade", menuName="Ben 10/Upgrades/Wildvine")]
   public class WildvineUpgrade : UpgradeAsset
   {
      [SerializeField, Range(0.0f, float.MaxValue), Tooltip("The amount of additional health that Wildvine will have")]
      private float m_addedHealth;
      [SerializeField, Range(0.0f, float.MaxValue), Tooltip("The increased duration (in seconds) of the tangled effect")]
      private float m_tangledDuration;

      public override void Apply( GameObject target )
      {
         CharacterStats stats = target.GetComponent<CharacterStats>();
         // A target without CharacterStats is left alone; each stat is changed only if GetStat
         // finds it.
         if ( stats )
         {
            Stat health;
            if ( stats.GetStat( "HEALTH", out health ) )
            {
               health.Max += m_addedHealth;
               health.Value = health.Max;
            }

            Stat stunDuration;
            if ( stats.GetStat( "STUN_DURATION", out stunDuration ) )
            {
               // Unlike the cooldown upgrades, this adds: a Max of 2 with 1.5 here becomes 3.5.
               stunDuration.Max += m_tangledDuration;
               stunDuration.Value = stunDuration.Max;
            }
         }
      }
   }
}
