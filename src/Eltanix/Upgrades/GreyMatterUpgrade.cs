/*
 * Upgrade asset for Grey Matter. On Apply it adds m_addedHealth to the Max of the target's HEALTH
 * stat and refills its Value. It also hands the asset's level, as an int, to the Animator's
 * UpgradeLevel parameter.
 */
namespace Eltanix.Upgrades
{
   using Gameplay;
   using UnityEngine;

   [CreateAssetMenu(fileName="Grey Matter Upgrade", menuName="Ben 10/Upgrades/Grey Matter")]
   public class GreyMatterUpgrade : UpgradeAsset
   {
      [SerializeField, Range(0.0f, float.MaxValue), Tooltip("The amount of additional health that Grey Matter will have")]
      private float m_addedHealth;

      public override void Apply( GameObject target )
      {
         // Modify the stats.
         CharacterStats stats = target.GetComponent<CharacterStats>();
         Stat health;
         // GetStat runs only when CharacterStats is present, because && stops at the first false
         // test.
         if ( stats && stats.GetStat( "HEALTH", out health ) )
         {
            health.Max += m_addedHealth;
            health.Value = health.Max;
         }

         // Modify the animator.
         Animator childAnimator = target.GetComponent<Animator>();
         if ( childAnimator )
         {
            // The enum is cast to its integer value; the Animator is looked up only on the target
            // itself.
            childAnimator.SetInteger( "UpgradeLevel", (int)Level );
         }
      }
   }
}
