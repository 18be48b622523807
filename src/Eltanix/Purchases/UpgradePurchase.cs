/*
 * A purchasable upgrade: buying it records the asset's Level as the upgrade level for its Type.
 */
namespace Eltanix.Purchases
{
    using Eltanix.Save;
    using Eltanix.Upgrades;
    using UnityEngine;

    [CreateAssetMenu(fileName = "Upgrade Purchase", menuName = "Ben 10/Purchases/Purchase Upgrade")]
    public class UpgradePurchase : PurchaseAsset
    {
        [Tooltip("The upgrade to be purchased")]
        [SerializeField]
        private UpgradeAsset m_upgradeAsset = null;

        public UpgradeAsset Upgrade
        {
            get { return m_upgradeAsset; }
        }

        protected override void UpdateSaveDataOnPurchase(SaveData data)
        {
            // Sets the level outright rather than incrementing it, so buying a level 2 asset
            // yields level 2 whatever was stored.
            data.SetUpgradeLevelForCharacter(m_upgradeAsset.Type, m_upgradeAsset.Level);
        }
    }
}
