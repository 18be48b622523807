/*
 * On a button click, places this alien's form into the slot that is active in the
 * CharacterSlotManager. If the form already sits in another slot, that slot receives the character
 * that was in the active slot, so the two swap. Example: slot one holds this form and active slot
 * two holds X. The loop writes X into slot one, then this form goes into slot two.
 */
using Eltanix.Gameplay;
using UnityEngine.UI;
using UnityEngine;

namespace Eltanix.UI.AlienSelect
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(InstantiateOrGetCharacterData))]
    [RequireComponent(typeof(AlienFormInfo))]
    public class SelectCharacterOnClick : MonoBehaviour
    {
        /// <summary>
        /// Reference to the CharacterSlotManager
        /// </summary>
        [SerializeField]
        [Tooltip("Reference to the CharacterSlotManager")]
        private CharacterSlotManager m_slotManager = null;

        Button m_button;

        private AlienFormInfo m_alienFormInfo;

        private InstantiateOrGetCharacterData m_characterData;

        private void Awake()
        {
            m_button = GetComponent<Button>();
            m_alienFormInfo = GetComponent<AlienFormInfo>();
            m_characterData = GetComponent<InstantiateOrGetCharacterData>();
        }

        private void Start()
        {
            m_button.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            m_button.onClick.RemoveListener(OnClick);
        }

        private void OnClick()
        {
            // Walks the slots by integer cast, which depends on SLOT_ONE through SLOT_THREE being
            // consecutive values.
            for (int i = (int)Gameplay.CharacterSlot.SLOT_ONE; i <= (int)Gameplay.CharacterSlot.SLOT_THREE; ++i)
            {
                Gameplay.CharacterSlot gameplaySlot = (Gameplay.CharacterSlot)i;

                AlienFormType type;
                if (m_characterData.Data.GetCharacterInSlot(gameplaySlot).TryGetAlienFormType(out type))
                {
                    bool typeEquals = type == m_alienFormInfo.Type;
                    if (typeEquals)
                    {
                        Gameplay.CharacterSlot slot;
                        // With no active slot, nothing is copied here or below.
                        if (m_slotManager.ActiveSlot.TryGetGameplaySlot(out slot))
                        {
                            SelectedAlien alien = m_characterData.Data.GetCharacterInSlot(slot);
                            m_characterData.Data.SetCharacterInSlot(gameplaySlot, alien);
                        }
                        // Stops at the first slot that holds this form.
                        break;
                    }
                }
            }

            Eltanix.Gameplay.CharacterSlot foundSlot;
            if (m_slotManager.ActiveSlot.TryGetGameplaySlot(out foundSlot))
            {
                SelectedAlien foundAlien;
                // If the form has no SelectedAlien, the active slot keeps its character, although
                // the loop may already have copied it elsewhere.
                if (m_alienFormInfo.Type.TryGetSelectedAlien(out foundAlien))
                {
                    m_characterData.Data.SetCharacterInSlot(foundSlot, foundAlien);
                }
            }
        }
    }
}
