/*
 * Buys this object's purchase asset against the global save data each time its Button is clicked.
 * The asset is read from PurchaseAssetInfo at click time, so a later change of asset is picked up.
 * The listener is removed in OnDestroy.
 */
using Eltanix.Purchases;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.UpgradeShop
{
    [RequireComponent(typeof(PurchaseAssetInfo))]
    [RequireComponent(typeof(Button))]
    public class PurchaseOnClick : MonoBehaviour
    {
        private Button m_button;
        private PurchaseAssetInfo m_assetInfo;

        private void Awake()
        {
            m_button = GetComponent<Button>();
            m_assetInfo = GetComponent<PurchaseAssetInfo>();
        }

        private void Start()
        {
            m_button.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            m_button.onClick.RemoveListener(OnClick);
        }

        private void OnClick()
        {
            m_assetInfo.Asset.Purchase(Globals.SaveData);
        }
    }
}
