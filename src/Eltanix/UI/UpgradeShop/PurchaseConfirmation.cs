/*
 * Runs a confirm-or-cancel dialog for a purchase. Purchase shows a clone of the chosen shop item
 * under m_upgradeParent and arms both buttons. Cancel destroys the clone. Confirm destroys it and
 * then buys the item's asset against the global save data.
 */
using Eltanix.Purchases;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.UpgradeShop
{
    public class PurchaseConfirmation : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Reference to the Transform to which the clone will be parented")]
        private Transform m_upgradeParent;
        [SerializeField]
        [Tooltip("Reference to the cancel button")]
        private Button m_cancelButton;
        [SerializeField]
        [Tooltip("Reference to the confirm button")]
        private Button m_confirmButton;

        private GameObject m_clone;
        private PurchaseAssetInfo m_assetInfo;

        /// <summary>
        /// Objects without a PurchaseAssetInfo are ignored. The clone's Button is disabled so the
        /// preview cannot be clicked to start another purchase.
        /// </summary>
        public void Purchase(GameObject obj)
        {
            PurchaseAssetInfo info = obj.GetComponent<PurchaseAssetInfo>();
            if (info)
            {
                if (m_clone)
                {
                    Cleanup();
                }

                m_assetInfo = info;
                m_clone = Instantiate(obj, m_upgradeParent.position, Quaternion.identity, m_upgradeParent);
                Button button = m_clone.GetComponent<Button>();
                if (button)
                {
                    button.enabled = false;
                }

                m_cancelButton.onClick.AddListener(Cleanup);
                m_confirmButton.onClick.AddListener(OnConfirm);
            }
        }

        /// <summary>
        /// Removes both listeners so each Purchase call's handlers fire only once, and frees the
        /// preview clone.
        /// </summary>
        private void Cleanup()
        {
            m_cancelButton.onClick.RemoveListener(Cleanup);
            m_confirmButton.onClick.RemoveListener(OnConfirm);
            Destroy(m_clone);
        }

        private void OnConfirm()
        {
            // m_assetInfo still refers to the original item, not the destroyed clone, so buying
            // after Cleanup reads a live component.
            Cleanup();
            m_assetInfo.Asset.Purchase(Globals.SaveData);
        }
    }
}
