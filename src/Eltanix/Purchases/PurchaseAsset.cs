/*
 * Base for anything bought with omnitrix tokens: it holds the cost, checks affordability and, on
 * purchase, deducts the cost before letting the subclass record what was bought.
 */
namespace Eltanix.Purchases
{
    using Eltanix.Save;
    using UnityEngine;

    public abstract class PurchaseAsset : ScriptableObject
    {
        [SerializeField]
        [Tooltip("The number of omnitrix tokens required to purchase this asset")]
        private int m_cost = 0;

        public int Cost
        {
            get { return m_cost; }
        }

        public bool CanAfford(SaveData data)
        {
            // The check is inclusive: 100 tokens afford a cost of 100 and leave 0.
            return data.NumOmnitrixTokens >= m_cost;
        }

        public bool Purchase(SaveData data)
        {
            if (CanAfford(data))
            {
                data.NumOmnitrixTokens -= m_cost;
                UpdateSaveDataOnPurchase(data);
                return true;
            }

            return false;
        }

        protected abstract void UpdateSaveDataOnPurchase(SaveData data);
    }
}
