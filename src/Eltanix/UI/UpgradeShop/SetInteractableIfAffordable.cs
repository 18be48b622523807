/*
 * Lets the sibling Selectable be used only while the player can afford this object's purchase
 * asset. The check runs once at Start and again on every save data change.
 */
using Eltanix.Purchases;
using Eltanix.Save;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.UpgradeShop
{
    [RequireComponent(typeof(PurchaseAssetInfo))]
    [RequireComponent(typeof(Selectable))]
    public class SetInteractableIfAffordable : MonoBehaviour
    {
        private Selectable m_selectable;
        private PurchaseAssetInfo m_assetInfo;

        private void Awake()
        {
            m_selectable = GetComponent<Selectable>();
            m_assetInfo = GetComponent<PurchaseAssetInfo>();
        }

        private void Start()
        {
            m_selectable.interactable = m_assetInfo.Asset.CanAfford(Globals.SaveData);
            Globals.SaveData.OnSaveDataModified.AddListener(OnSaveModified);
        }

        private void OnDestroy()
        {
            Globals.SaveData.OnSaveDataModified.RemoveListener(OnSaveModified);
        }

        private void OnSaveModified(SaveData saveData)
        {
            // The affordability rule belongs to the asset, which is read afresh on each call. A
            // change of asset on its own does not trigger a recheck here.
            m_selectable.interactable = m_assetInfo.Asset.CanAfford(saveData);
        }
    }
}
