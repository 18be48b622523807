/*
 * Enables the sibling Selectable only while the character can still be upgraded and the player
 * holds enough Omnitrix tokens for the current upgrade asset. The check reruns on save changes and
 * whenever PurchaseAssetInfo swaps its asset. ManageUpgradesForCharacter swaps that asset as the
 * upgrade level rises, so the cost checked is always that of the next upgrade.
 */
using Eltanix.Gameplay;
using Eltanix.Purchases;
using Eltanix.Save;
using Eltanix.Upgrades;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.UpgradeShop
{
    [AddComponentMenu("Ben 10/UI/Upgrade Shop/Set Interactable If Upgradeable")]
    [RequireComponent(typeof(Selectable))]
    [RequireComponent(typeof(AlienFormInfo))]
    [RequireComponent(typeof(PurchaseAssetInfo))]
    public class SetInteractableIfUpgradeable : MonoBehaviour
    {
        private Selectable m_selectable;
        private AlienFormInfo m_alienInfo;
        private PurchaseAssetInfo m_assetInfo;

        private void Awake()
        {
            m_selectable = GetComponent<Selectable>();
            m_alienInfo = GetComponent<AlienFormInfo>();
            m_assetInfo = GetComponent<PurchaseAssetInfo>();
        }

        private void Start()
        {
            UpdateInteractable();
            Globals.SaveData.OnSaveDataModified.AddListener(OnSaveDataModified);
            // Listening for asset changes covers swaps made by other components that this
            // component's save listener would not otherwise see.
            m_assetInfo.OnAssetChanged.AddListener(OnAssetChanged);
        }

        private void OnDestroy()
        {
            Globals.SaveData.OnSaveDataModified.RemoveListener(OnSaveDataModified);
            m_assetInfo.OnAssetChanged.RemoveListener(OnAssetChanged);
        }

        private void UpdateInteractable()
        {
            UpgradeLevel currentUpgradeLevel = Globals.SaveData.GetUpgradeLevelForCharacter(m_alienInfo.Type);
            // LEVEL_FIVE counts as the top level; any other level leaves upgrades available.
            bool hasMoreUpgrades = currentUpgradeLevel != UpgradeLevel.LEVEL_FIVE;
            int numOmnitrixTokens = Globals.SaveData.NumOmnitrixTokens;
            // The comparison is inclusive: with 100 tokens, an upgrade costing 100 is allowed and
            // one costing 101 is not.
            bool hasEnoughTokens = numOmnitrixTokens >= m_assetInfo.Asset.Cost;
            m_selectable.interactable = hasMoreUpgrades && hasEnoughTokens;
        }

        private void OnSaveDataModified(SaveData data)
        {
            UpdateInteractable();
        }

        private void OnAssetChanged(PurchaseAsset current, PurchaseAsset previous)
        {
            UpdateInteractable();
        }
    }
}
