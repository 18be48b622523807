/*
 * Attaches a PurchaseAsset to a scene object and raises OnAssetChanged with the new and previous
 * asset whenever Asset is assigned.
 */
namespace Eltanix.Purchases
{
    using UnityEngine;

    public class PurchaseAssetInfo : MonoBehaviour
    {
        public class AssetChangedEvent : UnityEngine.Events.UnityEvent<PurchaseAsset, PurchaseAsset> { }

        [SerializeField]
        [Tooltip("The PurchaseAsset associated with this item")]
        private PurchaseAsset m_asset = null;

        private AssetChangedEvent m_onAssetChanged = null;

        public PurchaseAsset Asset
        {
            get { return m_asset; }
            set
            {
                PurchaseAsset previousAsset = m_asset;
                m_asset = value;
                PurchaseAsset currentAsset = m_asset;
                // Fires on every assignment, even of the same asset; the event exists only after
                // Awake, so an earlier assignment throws.
                m_onAssetChanged.Invoke(currentAsset, previousAsset);
            }
        }

        public AssetChangedEvent OnAssetChanged
        {
            get { return m_onAssetChanged; }
        }

        private void Awake()
        {
            m_onAssetChanged = new AssetChangedEvent();
        }
    }
}
