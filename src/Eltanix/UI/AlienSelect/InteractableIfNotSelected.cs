/*
 * Makes this alien's button non-interactable while its form sits in any of the three gameplay
 * slots. It recomputes whenever the character data reports a change.
 */
using Eltanix.Gameplay;
using UnityEngine.UI;
using UnityEngine;

namespace Eltanix.UI.AlienSelect
{
    [RequireComponent(typeof(Selectable))]
    [RequireComponent(typeof(AlienFormInfo))]
    [RequireComponent(typeof(InstantiateOrGetCharacterData))]
	public class InteractableIfNotSelected : MonoBehaviour 
    {
        private Selectable m_selectable;

        private AlienFormInfo m_alienFormInfo;

        private InstantiateOrGetCharacterData m_characterData;

        private void Awake()
        {
            m_selectable = GetComponent<Selectable>();
            m_alienFormInfo = GetComponent<AlienFormInfo>();
            m_characterData = GetComponent<InstantiateOrGetCharacterData>();
        }

        private void Start()
        {
            UpdateSelectable();
            m_characterData.Data.OnCharacterChanged.AddListener(OnCharacterChanged);
        }

        private void OnDestroy()
        {
            m_characterData.Data.OnCharacterChanged.RemoveListener(OnCharacterChanged);
        }

        private void UpdateSelectable()
        {
            // Starts as true; each slot check below can only turn it false.
            m_selectable.interactable = true;

            AlienFormType type;
            if (m_characterData.Data.GetCharacterInSlot(Eltanix.Gameplay.CharacterSlot.SLOT_ONE).TryGetAlienFormType(out type))
            {
                // Keeps the earlier value when the form differs, so once any slot matches, the
                // result stays false.
                m_selectable.interactable = type != m_alienFormInfo.Type ? m_selectable.interactable : false;
            }
            if (m_characterData.Data.GetCharacterInSlot(Eltanix.Gameplay.CharacterSlot.SLOT_TWO).TryGetAlienFormType(out type))
            {
                m_selectable.interactable = type != m_alienFormInfo.Type ? m_selectable.interactable : false;
            }
            if (m_characterData.Data.GetCharacterInSlot(Eltanix.Gameplay.CharacterSlot.SLOT_THREE).TryGetAlienFormType(out type))
            {
                m_selectable.interactable = type != m_alienFormInfo.Type ? m_selectable.interactable : false;
            }
        }

        /// <summary>
        /// Every slot is checked again, whichever slot changed.
        /// </summary>
        private void OnCharacterChanged(Eltanix.Gameplay.CharacterSlot slot, SelectedAlien current, SelectedAlien previous)
        {
            UpdateSelectable();
        }
	}
}
