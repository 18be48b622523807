namespace Eltanix.UI.UpgradeShop
{
   using Eltanix.Save;
   using TMPro;
   using UnityEngine;

   [RequireComponent( typeof( TextMeshProUGUI ) )]
   public class SetNumOmnitrixTokens : MonoBehaviour
   {
      private TextMeshProUGUI m_mesh;

      private void Awake()
      {
         this.m_mesh = GetComponent<TextMeshProUGUI>();
      }

      private void Start()
      {
         OnSaveModified( Eltanix.Globals.SaveData );
         Eltanix.Globals.SaveData.OnSaveDataModified.AddListener( OnSaveModified );
      }

      private void OnDestroy()
      {
         Eltanix.Globals.SaveData.OnSaveDataModified.RemoveListener( OnSaveModified );
      }

      private void OnSaveModified( SaveData data )
      {
         this.m_mesh.text = data.NumOmnitrixTokens.ToString();
      }
   }
}
