/*
 * Defines the base ScriptableObject for character upgrades. Each upgrade carries an inspector-set
 * alien form and level, which AllUpgrades uses as lookup keys, and subclasses implement Apply to
 * change a target GameObject. A helper steps an UpgradeLevel up by one, capped at LEVEL_SIX, and
 * ApplyUpgrades uses it when a boost object is present.
 */
namespace Eltanix.Upgrades
{
   using Eltanix.Gameplay;
   using UnityEngine;

   public abstract class UpgradeAsset : ScriptableObject
   {
      [SerializeField, Tooltip( "The character that this is an upgrade for" )]
      private AlienFormType m_type;
      [SerializeField, Tooltip( "Which level of character upgrade this is" )]
      private UpgradeLevel m_level;

      /// <summary>
      /// ApplyUpgrades calls this once from Start, on the character's own GameObject.
      /// </summary>
      public abstract void Apply( GameObject target );

      /// <summary>
      /// AllUpgrades adds assets with Dictionary.Add, so two assets sharing the same Type and Level
      /// throw ArgumentException there.
      /// </summary>
      public AlienFormType Type { get { return m_type; } }
      public UpgradeLevel Level { get { return m_level; } }
   }

   public static class UpgradeUtils
   {
      public static UpgradeLevel GetBoostedLevel( UpgradeLevel upgradeLevel )
      {
         switch ( upgradeLevel )
         {
            case UpgradeLevel.LEVEL_ZERO:
               return UpgradeLevel.LEVEL_ONE;

            case UpgradeLevel.LEVEL_ONE:
               return UpgradeLevel.LEVEL_TWO;

            case UpgradeLevel.LEVEL_TWO:
               return UpgradeLevel.LEVEL_THREE;

            case UpgradeLevel.LEVEL_THREE:
               return UpgradeLevel.LEVEL_FOUR;

            case UpgradeLevel.LEVEL_FOUR:
               return UpgradeLevel.LEVEL_FIVE;

            case UpgradeLevel.LEVEL_FIVE:
               return UpgradeLevel.LEVEL_SIX;

            // LEVEL_SIX is the ceiling: boosting it, or any unlisted value, returns LEVEL_SIX,
            // e.g. LEVEL_FIVE gives LEVEL_SIX, which stays LEVEL_SIX.
            case UpgradeLevel.LEVEL_SIX:
               return UpgradeLevel.LEVEL_SIX;
            default:
               return UpgradeLevel.LEVEL_SIX;
         }
      }
   }
}
