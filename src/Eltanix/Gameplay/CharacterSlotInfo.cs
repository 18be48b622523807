using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Stores information related to the character slots (rather than the characters themselves). 
    /// </summary>
    [AddComponentMenu ("Ben 10/Combat/Character Slot Info")]
    public class CharacterSlotInfo : MonoBehaviour
    {
        [SerializeField] [Tooltip("The character represented")]
        CharacterSlot m_slot;

        public CharacterSlot Slot { get { return m_slot; } }
    }
}
