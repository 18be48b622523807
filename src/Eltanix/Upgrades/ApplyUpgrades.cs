/*
 * Applies the stored upgrade to a character when the character starts. It reads the alien form
 * from AlienFormInfo and takes that form's level from the global save data. If a GameObject tagged
 * UpgradeLevelBoost exists, it raises that level one step. It then fetches the matching
 * UpgradeAsset from the AllUpgrades asset and applies it to this GameObject.
 */
namespace Eltanix.Upgrades
{
   using Eltanix.Gameplay;
   using Eltanix.Save;
   using UnityEngine;
   using UnityEngine.SceneManagement;

   [RequireComponent(typeof(AlienFormInfo))]
   public class ApplyUpgrades : MonoBehaviour
   {
      [SerializeField]
      private AllUpgrades m_allUpgrades;

      private AlienFormInfo m_alienFormInfo;

      private void Awake()
      {
         // Cached in Awake so that Start, which runs later, can rely on it.
         m_alienFormInfo = GetComponent<AlienFormInfo>();
      }

      private void Start()
      {
         AlienFormType alienForm = m_alienFormInfo.Type;
         UpgradeLevel upgradeLevel = Globals.SaveData.GetUpgradeLevelForCharacter( alienForm );

         GameObject upgradeLevelBoost = GameObject.FindGameObjectWithTag( "UpgradeLevelBoost" );
         // Only the presence of the tag matters; the object is moved into the active scene, and a
         // saved LEVEL_SIX stays LEVEL_SIX after the boost.
         if ( upgradeLevelBoost )
         {
            // Bump up the upgrade level by one.
            upgradeLevel = UpgradeUtils.GetBoostedLevel( upgradeLevel );

            // Move the boost object into the active scene
            Scene activeScene = SceneManager.GetActiveScene();
            SceneManager.MoveGameObjectToScene( upgradeLevelBoost, activeScene );
         }

         // Both dictionary lookups use the indexer, so a form and level pair absent from the
         // AllUpgrades list throws KeyNotFoundException.
         UpgradeAsset upgradeAsset = m_allUpgrades.GetUpgradeForCharacterAndLevel( alienForm, upgradeLevel );
         upgradeAsset.Apply( gameObject );
      }
   }
}
