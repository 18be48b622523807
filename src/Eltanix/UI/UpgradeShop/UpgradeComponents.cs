/*
 * Groups inspector-assigned references to the GameObjects holding an upgrade entry's button, its
 * cost text and its level text.
 */
namespace Eltanix.UI.UpgradeShop
{
   using UnityEngine;
   using UnityEngine.UI;
   using UnityEngine.EventSystems;

   public class UpgradeComponents : MonoBehaviour
   {
        [SerializeField, Tooltip( "Reference to the GameObject containing the Button" )]
        private GameObject m_button;
        [SerializeField, Tooltip( "Reference to the GameObject containing the cost text" )]
        private GameObject m_costText;
        [SerializeField, Tooltip( "Reference to the GameObject containing the level text" )]
        private GameObject m_levelText;
   }
}
