/*
 * Points this object's PurchaseAssetInfo at the upgrade the character should buy next. The choice
 * is recomputed from the save data at Start and after every save change. Components such as
 * SetInteractableIfUpgradeable listen for that asset change and follow it.
 */
using Eltanix.Gameplay;
using Eltanix.Purchases;
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.UI.UpgradeShop
{
    [AddComponentMenu("Ben 10/UI/Upgrade Shop/Manage Upgrades For Character")]
    [RequireComponent(typeof(AlienFormInfo))]
    [RequireComponent(typeof(PurchaseAssetInfo))]
    public class ManageUpgradesForCharacter : MonoBehaviour
    {
        [SerializeField]
        private List<UpgradePurchase> m_allUpgrades;

        private AlienFormInfo m_alienInfo;
        private PurchaseAssetInfo m_upgradeInfo;

        private void Awake()
        {
            m_alienInfo = GetComponent<AlienFormInfo>();
            m_upgradeInfo = GetComponent<PurchaseAssetInfo>();
        }

        private void Start()
        {
            OnSaveDataModified(Globals.SaveData);
            Globals.SaveData.OnSaveDataModified.AddListener(OnSaveDataModified);
        }

        private void OnDestroy()
        {
            Globals.SaveData.OnSaveDataModified.RemoveListener(OnSaveDataModified);
        }

        private void OnSaveDataModified(Save.SaveData data)
        {
            int currentUpgradeLevel = (int)data.GetUpgradeLevelForCharacter(m_alienInfo.Type);
            // The character's upgrade level serves as a list index, clamped to the last entry.
            // With five upgrades in the list, level 2 picks index 2, and any level from 4 up picks
            // index 4.
            int upgradeIndex = Mathf.Min(currentUpgradeLevel, m_allUpgrades.Count - 1);
            UpgradePurchase upgrade = m_allUpgrades[upgradeIndex];
            m_upgradeInfo.Asset = upgrade;
        }
    }
}
