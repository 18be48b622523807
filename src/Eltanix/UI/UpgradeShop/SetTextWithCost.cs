/*
 * Shows the Cost of the PurchaseAsset held by the PurchaseAssetInfo on the same GameObject. It
 * writes the text once at Start and again whenever that component reports a new asset.
 */
namespace Eltanix.UI.UpgradeShop
{
   using Eltanix.Purchases;
   using TMPro;
   using UnityEngine;

   [RequireComponent( typeof( PurchaseAssetInfo ) )]
   public class SetTextWithCost : MonoBehaviour
   {
      /// <summary>
      /// This mesh is assigned in the inspector and may sit on another GameObject.
      /// </summary>
      [SerializeField, Tooltip( "The TextMesh to update" )]
      private TextMeshProUGUI m_textMesh;

      private PurchaseAssetInfo m_assetInfo;

      private void Awake()
      {
         this.m_assetInfo = GetComponent<PurchaseAssetInfo>();
      }

      private void Start()
      {
         // Null fills the previous-asset slot, which the handler never reads.
         OnAssetChanged( this.m_assetInfo.Asset, null );
         this.m_assetInfo.OnAssetChanged.AddListener( OnAssetChanged );
      }

      private void OnDestroy()
      {
         this.m_assetInfo.OnAssetChanged.RemoveListener( OnAssetChanged );
      }

      private void OnAssetChanged( Eltanix.Purchases.PurchaseAsset current, Eltanix.Purchases.PurchaseAsset previous )
      {
         // Cost is turned into text as is, e.g. a cost of 250 shows "250".
         this.m_textMesh.text = current.Cost.ToString();
      }
   }
}
