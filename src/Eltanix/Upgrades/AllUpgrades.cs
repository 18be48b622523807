namespace Eltanix.Upgrades
{
   using Eltanix.Gameplay;
   using System.Collections.Generic;
   using UnityEngine;

   /// <summary>
   /// Asset object that contains a Dictionary of all upgrades in the game.
   /// </summary>
   [CreateAssetMenu(fileName="All Upgrades", menuName="Ben 10/Upgrades/All Upgrades")]
   public class AllUpgrades : ScriptableObject
   {
      /// <summary>
      /// Dictionary storing all upgrades available in the game.
      /// </summary>
      private Dictionary<AlienFormType, Dictionary<UpgradeLevel, UpgradeAsset>> m_allUpgrades;

      [SerializeField, Tooltip( "Asset intended to contain all possible upgrades" )]
      private List<UpgradeAsset> m_allUpgradesList = new List<UpgradeAsset>();

      /// <summary>
      /// The asset is enabled.
      /// </summary>
      private void OnEnable()
      {
         this.hideFlags = HideFlags.NotEditable;

         // Create the top-level dictionary mapping AlienFormType to a dictionary containing all upgrades.
         this.m_allUpgrades = new Dictionary<AlienFormType, Dictionary<UpgradeLevel, UpgradeAsset>>()
         {
            { AlienFormType.BEN, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.CANNONBOLT, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.DIAMONDHEAD, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.FOUR_ARMS, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.GREY_MATTER, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.HEATBLAST, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.OVERFLOW, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.SHOCK_ROCK, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.STINKFLY, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.WILDVINE, new Dictionary<UpgradeLevel, UpgradeAsset>() },
            { AlienFormType.XLR8, new Dictionary<UpgradeLevel, UpgradeAsset>() },
         };

         // Populate the data structure with all upgrade assets
         foreach ( UpgradeAsset asset in m_allUpgradesList )
         {
            Dictionary<UpgradeLevel, UpgradeAsset> upgradeMap = this.m_allUpgrades[asset.Type];
            upgradeMap.Add( asset.Level, asset );
         }
      }

      /// <summary>
      /// Helper function for getting an UpgradeAsset based off a character and level.
      /// </summary>
      /// <param name="type">The alien type to get the upgrade for.</param>
      /// <param name="level">The level of upgrade we're getting.</param>
      public UpgradeAsset GetUpgradeForCharacterAndLevel( AlienFormType type, UpgradeLevel level )
      {
         return this.m_allUpgrades[type][ level ];
      }

      public static AllUpgrades Make( List<UpgradeAsset> allUpgradesList )
      {
         AllUpgrades instance = ScriptableObject.CreateInstance<AllUpgrades>();
         instance.m_allUpgradesList = allUpgradesList;
         instance.OnEnable();
         return instance;
      }
   }
}
