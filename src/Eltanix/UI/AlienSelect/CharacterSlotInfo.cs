using UnityEngine;

namespace Eltanix.UI.AlienSelect
{
    /// <summary>
    /// Component for holding a CharacterSlot of a given UI object
    /// </summary>
    public class CharacterSlotInfo : MonoBehaviour 
    {
        /// <summary>
        /// The associated CharacterSlot
        /// </summary>
        [Tooltip("The associated CharacterSlot")]
        [SerializeField]
        private CharacterSlot m_slot = CharacterSlot.NONE;

        public CharacterSlot Slot
        {
            get { return m_slot; }
        }
    }
}
