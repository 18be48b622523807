/*
 * Enables the chosen behaviour only when the character in the active slot has this object's alien
 * form. It re-checks whenever the active slot changes or any slot's character changes. Both events
 * go through UpdateBehaviour.
 */
using Eltanix.Gameplay;
using UnityEngine;

namespace Eltanix.UI.AlienSelect
{
    /// <summary>
    /// Component that enables or disables a given MonoBehaviour if the selected character is a specified form
    /// </summary>
    [RequireComponent(typeof(InstantiateOrGetCharacterData))]
    [RequireComponent(typeof(AlienFormInfo))]
    public class EnableIfSelectedCharacter : MonoBehaviour
    {
        /// <summary>
        /// Reference to the CharacterSlotManager
        /// </summary>
        [Tooltip("Reference to the CharacterSlotManager")]
        [SerializeField]
        private CharacterSlotManager m_slotManager = null;

        /// <summary>
        /// Reference to the MonoBehaviour that will be enabled if this character is selected
        /// </summary>
        [Tooltip("Reference to the MonoBehaviour that will be enabled if this character is selected")]
        [SerializeField]
        private MonoBehaviour m_behaviour = null;

        private AlienFormInfo m_alienFormInfo;

        private InstantiateOrGetCharacterData m_characterData;

        private void Awake()
        {
            m_alienFormInfo = GetComponent<AlienFormInfo>();
            m_characterData = GetComponent<InstantiateOrGetCharacterData>();
        }

        private void Start()
        {
            // Syncs once before subscribing, so the state is correct before any event fires.
            UpdateBehaviour();
            m_slotManager.OnActiveSlotChanged.AddListener(OnActiveSlotChanged);
            m_characterData.Data.OnCharacterChanged.AddListener(OnCharacterChanged);
        }

        private void OnDestroy()
        {
            m_slotManager.OnActiveSlotChanged.RemoveListener(OnActiveSlotChanged);
            m_characterData.Data.OnCharacterChanged.RemoveListener(OnCharacterChanged);
        }

        private void UpdateBehaviour()
        {
            Eltanix.Gameplay.CharacterSlot gameplaySlot;
            AlienFormType type;
            // Short-circuits to false when the active slot is NONE, or when the character in it
            // has no form type, or when the form differs. Example: active slot two holding this
            // form gives true.
            m_behaviour.enabled = m_slotManager.ActiveSlot.TryGetGameplaySlot(out gameplaySlot)
                && m_characterData.Data.GetCharacterInSlot(gameplaySlot).TryGetAlienFormType(out type)
                && type == m_alienFormInfo.Type;
        }

        /// <summary>
        /// Event arguments are ignored; the whole state is read again.
        /// </summary>
        private void OnCharacterChanged(Eltanix.Gameplay.CharacterSlot slot, SelectedAlien current, SelectedAlien previous)
        {
            UpdateBehaviour();
        }

        private void OnActiveSlotChanged(CharacterSlot current, CharacterSlot previous)
        {
            UpdateBehaviour();
        }
    }
}
