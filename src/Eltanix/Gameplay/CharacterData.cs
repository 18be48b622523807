using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

using Eltanix.UI.AlienSelect;
using Eltanix.Utils;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Contains all necessary character data.
    /// </summary>
    public class CharacterData : MonoBehaviour
    {
        [Tooltip("UnityEvent<CharacterSlot, SelectedAlien, SelectedAlien> emitted when character changes")]
        [SerializeField] private CharacterChangedEvent m_onCharacterChanged;

        Dictionary<CharacterSlot, SelectedAlien> m_slotToCharacter;

        #region Properties
        public CharacterChangedEvent OnCharacterChanged { get { return m_onCharacterChanged; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Retrieves the character in a given slot.
        /// </summary>
        /// <param name="slot">The CharacterSlot for which information is needed.</param>
        /// <returns>The character for the specified slot.</returns>
        public SelectedAlien GetCharacterInSlot(CharacterSlot slot)
        {
            return m_slotToCharacter[slot];
        }

        /// <summary>
        /// Sets the character in a given slot.
        /// </summary>
        /// <param name="slot">The CharacterSlot where the change will happen.</param>
        /// <param name="character">The new character to set.</param>
        /// <returns>The new character.</returns>
        public SelectedAlien SetCharacterInSlot(CharacterSlot slot, SelectedAlien character)
        {
            SelectedAlien originalValue = m_slotToCharacter[slot];

            m_slotToCharacter[slot] = character;

            SelectedAlien newValue = m_slotToCharacter[slot];

            m_onCharacterChanged.Invoke(slot, newValue, originalValue);

            return newValue;
        }
        #endregion

        #region Unity overrides

        private void Awake()
        {
            if (m_onCharacterChanged == null) m_onCharacterChanged = new CharacterChangedEvent();

            m_slotToCharacter = new Dictionary<CharacterSlot, SelectedAlien>();

            List<AlienFormType> characters = Globals.SaveData.GetAllUnlockedCharacters();
            // Remove Ben since he's not a legal playable character
            characters.Remove(AlienFormType.BEN);

            ShuffleBag<AlienFormType> characterBag = ShuffleBag<AlienFormType>.Make(characters);

            SelectedAlien slot1;
            characterBag.GetNext().TryGetSelectedAlien(out slot1);
            m_slotToCharacter.Add(CharacterSlot.SLOT_ONE, slot1);

            SelectedAlien slot2;
            characterBag.GetNext().TryGetSelectedAlien(out slot2);
            m_slotToCharacter.Add(CharacterSlot.SLOT_TWO, slot2);

            if (characters.Count > 2)
            {
                SelectedAlien slot3;
                characterBag.GetNext().TryGetSelectedAlien(out slot3);
                m_slotToCharacter.Add(CharacterSlot.SLOT_THREE, slot3);
            }
            else
            {
                m_slotToCharacter.Add(CharacterSlot.SLOT_THREE, SelectedAlien.NONE);
            }
        }

        #endregion

        public class CharacterChangedEvent : UnityEvent<CharacterSlot, SelectedAlien, SelectedAlien> { }
    }
}
