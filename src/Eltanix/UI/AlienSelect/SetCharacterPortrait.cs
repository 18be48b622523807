/*
 * Shows the portrait of whichever character sits in this object's slot. Awake pairs aliens with
 * sprites by index. Start shows the current character, and later changes arrive through the
 * character data event, filtered to this slot.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using Eltanix.Gameplay;
using UnityEngine;

namespace Eltanix.UI.AlienSelect
{
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(InstantiateOrGetCharacterData))]
    [RequireComponent(typeof(CharacterSlotInfo))]
    public class SetCharacterPortrait : MonoBehaviour
    {
        private Dictionary<SelectedAlien, Sprite> m_characterToSprite;

        /// <summary>
        /// By default lists eleven aliens, matched by index to the entries of m_characterPortraits.
        /// </summary>
        [SerializeField]
        private SelectedAlien[] m_characters = new SelectedAlien[] { SelectedAlien.NONE, SelectedAlien.CANNONBOLT, SelectedAlien.DIAMONDHEAD, SelectedAlien.FOUR_ARMS, SelectedAlien.GREY_MATTER, SelectedAlien.HEATBLAST, SelectedAlien.OVERFLOW, SelectedAlien.SHOCK_ROCK, SelectedAlien.STINKFLY, SelectedAlien.WILDVINE, SelectedAlien.XLR8 };

        [SerializeField]
        private Sprite[] m_characterPortraits = new Sprite[11 /* Number of characters in the game */];

        private Image m_characterPortrait;

        private CharacterSlotInfo m_characterSlot;

        private InstantiateOrGetCharacterData m_characterData;

        private void Awake()
        {
            m_characterToSprite = new Dictionary<SelectedAlien, Sprite>();
            // Pairs entries up to the shorter array; extra entries are ignored. A duplicate alien
            // makes Add throw.
            int count = Mathf.Min(m_characters.Length, m_characterPortraits.Length);
            for (int i = 0; i < count; ++i)
            {
                SelectedAlien name = m_characters[i];
                Sprite sprite = m_characterPortraits[i];
                m_characterToSprite.Add(name, sprite);
            }

            m_characterPortrait = GetComponent<Image>();
            m_characterSlot = GetComponent<CharacterSlotInfo>();
            m_characterData = GetComponent<InstantiateOrGetCharacterData>();
        }

        private void Start()
        {
            Eltanix.Gameplay.CharacterSlot gameplaySlot;
            // Only a real slot gets an initial portrait. The current alien is passed as both
            // current and previous.
            if (m_characterSlot.Slot.TryGetGameplaySlot(out gameplaySlot))
            {
                SelectedAlien alien = m_characterData.Data.GetCharacterInSlot(gameplaySlot);
                OnCharacterChanged(gameplaySlot, alien, alien);
            }
            m_characterData.Data.OnCharacterChanged.AddListener(OnCharacterChanged);
        }

        private void OnDestroy()
        {
            m_characterData.Data.OnCharacterChanged.RemoveListener(OnCharacterChanged);
        }

        private void OnCharacterChanged(Eltanix.Gameplay.CharacterSlot gameplaySlot, SelectedAlien current, SelectedAlien previous)
        {
            CharacterSlot slot;
            // Converts the gameplay slot back to a UI slot so it can be compared with this
            // object's slot; changes to other slots are ignored.
            if (Eltanix.Gameplay.CharacterSlotExtension.TryGetUISlot(gameplaySlot, out slot))
            {
                if (m_characterSlot.Slot == slot)
                {
                    // The indexer throws KeyNotFoundException for an alien that has no paired
                    // sprite.
                    m_characterPortrait.sprite = m_characterToSprite[current];
                }
            }
        }
    }
}
