/*
 * Shows the saved NumOmnitrixTokens count in the TextMeshProUGUI on the same GameObject. It writes
 * the count once at Start and again each time the global save data raises OnSaveDataModified,
 * until the component is destroyed.
 */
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
         // The first call is made by hand so the count appears before any save change fires the
         // event.
         OnSaveModified( global::Globals.SaveData );
         global::Globals.SaveData.OnSaveDataModified.AddListener( OnSaveModified );
      }

      private void OnDestroy()
      {
         global::Globals.SaveData.OnSaveDataModified.RemoveListener( OnSaveModified );
      }

      private void OnSaveModified( SaveData data )
      {
         this.m_mesh.text = data.NumOmnitrixTokens.ToString();
      }
   }
}
