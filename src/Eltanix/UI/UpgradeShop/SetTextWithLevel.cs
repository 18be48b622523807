namespace Eltanix.UI.UpgradeShop
{
   using Eltanix.Purchases;
   using TMPro;
   using UnityEngine;

   /// <summary>
   /// Component for setting a text field using the level of the character associated with the gameObject.
   /// </summary>
   [AddComponentMenu("Ben 10/UI/Upgrade Shop/Set Text With Level")]
   [RequireComponent( typeof( PurchaseAssetInfo ) )]
   public class SetTextWithLevel : MonoBehaviour
   {
      /// <summary>
      /// Reference to the text mesh that will be updated.
      /// </summary>
      [SerializeField, Tooltip( "Reference to the text mesh that will be updated" )]
      private TextMeshProUGUI m_textMesh;

      private PurchaseAssetInfo m_info;

      /// <summary>
      /// Called on start-up.
      /// </summary>
      private void Awake()
      {
         this.m_info = GetComponent<PurchaseAssetInfo>();
      }

      /// <summary>
      /// Called once before the first execution of Update after the MonoBehaviour is created
      /// </summary>
      private void Start()
      {
         OnAssetChanged( this.m_info.Asset, null );
         this.m_info.OnAssetChanged.AddListener( OnAssetChanged );
      }

      /// <summary>
      /// Called just before the MonoBehaviour goes out of scope.
      /// </summary>
      private void OnDestroy()
      {
         this.m_info.OnAssetChanged.RemoveListener( OnAssetChanged );
      }

      /// <summary>
      /// Called when the asset in the PurchaseAssetInfo component has been changed.
      /// </summary>
      /// <param name="current">Current asset.</param>
      /// <param name="previous">Previous asset.</param>
      private void OnAssetChanged( Eltanix.Purchases.PurchaseAsset current, Eltanix.Purchases.PurchaseAsset previous )
      {
         UpgradePurchase upgrade = current as UpgradePurchase;
         int level = (int)upgrade.Upgrade.Level;
         this.m_textMesh.text = level.ToString();
      }
   }
}
