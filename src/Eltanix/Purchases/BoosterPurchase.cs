/*
 * A purchasable booster: buying it adds one to the saved count of purchased boosters of the
 * asset's type.
 */
namespace Eltanix.Purchases
{
    using Eltanix.Boosters;
    using Eltanix.Save;
    using UnityEngine;

    [CreateAssetMenu(fileName = "Booster Purchase", menuName = "Ben 10/Purchases/Purchase Booster")]
    public class BoosterPurchase : PurchaseAsset
    {
        [SerializeField]
        [Tooltip("The booster to be purchased")]
        private BoosterAsset m_boosterAsset = null;

        public BoosterAsset Booster
        {
            get { return m_boosterAsset; }
        }

        protected override void UpdateSaveDataOnPurchase(SaveData data)
        {
            // Read, then write: with 2 already owned, the count becomes 3.
            int numCurrent = data.GetNumPurchasedBoostersOfType(m_boosterAsset.Type);
            data.SetNumPurchasedBoostersOfType(m_boosterAsset.Type, numCurrent + 1);
        }
    }
}
