/*
 * Holds the alien-select slot that is currently active and raises an event with (current,
 * previous) each time it is set. The public Activate and Clear methods are entry points for UI
 * callbacks. Listeners such as EnableIfActiveSlot and EnableIfSelectedCharacter react to this
 * event.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.UI.AlienSelect
{
    public class CharacterSlotManager : MonoBehaviour
    {
        /// <summary>
        /// UnityEvent<CharacterSlot, CharacterSlot> emitted when ActiveSlot is modified
        /// </summary>
        [Tooltip("UnityEvent<CharacterSlot, CharacterSlot> emitted when ActiveSlot is modified")]
        [SerializeField]
        private CharacterSlotEvent m_onActiveSlotChanged;

        /// <summary>
        /// The currently active CharacterSlot
        /// </summary>
        [Tooltip("The currently active CharacterSlot")]
        [SerializeField]
        private CharacterSlot m_activeSlot = CharacterSlot.NONE;

        public CharacterSlot ActiveSlot
        {
            get { return m_activeSlot; }
            // Invokes the event on every assignment, even when the value does not change.
            set
            {
                CharacterSlot prev = m_activeSlot;
                m_activeSlot = value;
                CharacterSlot curr = m_activeSlot;
                m_onActiveSlotChanged.Invoke(curr, prev);
            }
        }

        public CharacterSlotEvent OnActiveSlotChanged
        {
            get { return m_onActiveSlotChanged; }
        }

        private void Awake()
        {
            // The setter invokes the event, so the event has to exist before the first assignment.
            if (m_onActiveSlotChanged == null) m_onActiveSlotChanged = new CharacterSlotEvent();

            // Always starts with NONE, whatever value was serialized. Listeners that subscribe in
            // their own Start miss this invoke and read ActiveSlot directly instead.
            ActiveSlot = CharacterSlot.NONE;
        }

        public void Clear()
        {
            ActiveSlot = CharacterSlot.NONE;
        }

        public void ActivateSlotOne()
        {
            ActiveSlot = CharacterSlot.SLOT_ONE;
        }

        public void ActivateSlotTwo()
        {
            ActiveSlot = CharacterSlot.SLOT_TWO;
        }

        public void ActivateSlotThree()
        {
            ActiveSlot = CharacterSlot.SLOT_THREE;
        }

        /// <summary>
        /// Event arguments are (current, previous), in that order.
        /// </summary>
        public class CharacterSlotEvent : UnityEvent<CharacterSlot, CharacterSlot> 
        {

        }
    }
}
