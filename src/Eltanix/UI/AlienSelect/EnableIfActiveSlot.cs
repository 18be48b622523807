/*
 * Enables the chosen behaviour only while this object's slot is the active slot in the
 * CharacterSlotManager. It syncs once in Start and then follows the manager's event.
 */
using UnityEngine;

namespace Eltanix.UI.AlienSelect
{
    [RequireComponent(typeof(CharacterSlotInfo))]
    public class EnableIfActiveSlot : MonoBehaviour
    {
        /// <summary>
        /// The MonoBehaviour that will be updated when the active slot changes
        /// </summary>
        [SerializeField]
        [Tooltip("The MonoBehaviour that will be updated when the active slot changes")]
        private MonoBehaviour m_behaviour = null;

        /// <summary>
        /// Reference to the CharacterSlotManager script
        /// </summary>
        [SerializeField]
        [Tooltip("Reference to the CharacterSlotManager script")]
        private CharacterSlotManager m_manager = null;

        private CharacterSlotInfo m_characterSlotInfo;

        private void Awake()
        {
            m_characterSlotInfo = GetComponent<CharacterSlotInfo>();
        }

        private void Start()
        {
            // Applies the current state before subscribing, because the manager's Awake event has
            // already fired. ActiveSlot is passed as both arguments.
            OnActiveSlotChanged(m_manager.ActiveSlot, m_manager.ActiveSlot);
            m_manager.OnActiveSlotChanged.AddListener(OnActiveSlotChanged);
        }

        private void OnDestroy()
        {
            m_manager.OnActiveSlotChanged.RemoveListener(OnActiveSlotChanged);
        }

        private void OnActiveSlotChanged(CharacterSlot current, CharacterSlot previous)
        {
            // A CharacterSlotInfo set to NONE counts as a match while no slot is active.
            m_behaviour.enabled = m_characterSlotInfo.Slot == current;
        }
    }
}
