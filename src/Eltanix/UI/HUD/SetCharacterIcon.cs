/*
 * Shows the portrait of the alien assigned to one character slot, taken from this object's
 * CharacterSlotInfo. It reads the character data held by InstantiateOrGetCharacterData. Awake
 * pairs the serialized alien and portrait arrays by index into a lookup, stops at the shorter
 * array, and caches the sibling components. Start draws the slot's current alien and subscribes to
 * the data's OnCharacterChanged, and OnDestroy unsubscribes. That event is raised for every slot,
 * so the handler filters by slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Eltanix.Gameplay;

namespace Eltanix.UI.HUD
{
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(CharacterSlotInfo))]
    [RequireComponent(typeof(InstantiateOrGetCharacterData))]
    public class SetCharacterIcon : MonoBehaviour
    {
        private Dictionary<Gameplay.SelectedAlien, Sprite> m_characterToSprite;
        private Image m_characterPortrait;

        private CharacterSlotInfo m_characterSlot;
        private InstantiateOrGetCharacterData m_characterData;

        /// <summary>
        /// Ten entries matching the ten default portrait slots, so reordering one array without the
        /// other pairs the wrong portraits.
        /// </summary>
        [SerializeField]
        private Gameplay.SelectedAlien[] m_characters = new Gameplay.SelectedAlien[] {
            Gameplay.SelectedAlien.CANNONBOLT,
            Gameplay.SelectedAlien.DIAMONDHEAD,
            Gameplay.SelectedAlien.FOUR_ARMS,
            Gameplay.SelectedAlien.GREY_MATTER,
            Gameplay.SelectedAlien.HEATBLAST,
            Gameplay.SelectedAlien.OVERFLOW,
            Gameplay.SelectedAlien.SHOCK_ROCK,
            Gameplay.SelectedAlien.STINKFLY,
            Gameplay.SelectedAlien.WILDVINE,
            Gameplay.SelectedAlien.XLR8
        };

        [SerializeField]
        private Sprite[] m_characterPortraits = new Sprite[10];

        private void Awake()
        {
            m_characterToSprite = new Dictionary<Gameplay.SelectedAlien, Sprite>();
            int count = Mathf.Min(m_characters.Length, m_characterPortraits.Length);
            for (int i = 0; i < count; ++i)
            {
                var key = m_characters[i];
                var value = m_characterPortraits[i];
                // A repeated alien value makes Add throw.
                m_characterToSprite.Add(key, value);
            }
                
            m_characterPortrait = GetComponent<Image>();
            m_characterSlot = GetComponent<CharacterSlotInfo>();
            m_characterData = GetComponent<InstantiateOrGetCharacterData>();
        }
        
        private void Start()
        {
            var selectedCharacter = m_characterData.Data.GetCharacterInSlot(m_characterSlot.Slot);
            // Passing the current alien as both current and previous draws the icon before any
            // change event.
            OnCharacterChanged(m_characterSlot.Slot, selectedCharacter, selectedCharacter);
            m_characterData.Data.OnCharacterChanged.AddListener(OnCharacterChanged);
        }

        private void OnDestroy()
        {
            m_characterData.Data.OnCharacterChanged.RemoveListener(OnCharacterChanged);
        }

        private void OnCharacterChanged(CharacterSlot slot, Gameplay.SelectedAlien current, Gameplay.SelectedAlien previous)
        {
            Sprite sprite;
            // Events for other slots, or an alien missing from the lookup, leave the portrait
            // unchanged.
            if (m_characterSlot.Slot == slot && m_characterToSprite.TryGetValue(current, out sprite))
            {
                m_characterPortrait.sprite = sprite;
            }
        }
    }
}
