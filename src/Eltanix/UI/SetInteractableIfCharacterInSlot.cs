/*
 * Sets the sibling Selectable's interactable flag once, at Start, from whether the chosen slot in
 * the CharacterData object holds an alien: m_valueToSet if so, its opposite otherwise. Awake
 * caches the Selectable before Start uses it. Without a tagged CharacterData object, the flag
 * keeps its inspector value.
 */
using Eltanix.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI
{
    [RequireComponent(typeof(Selectable))]
    public class SetInteractableIfCharacterInSlot : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The value that will be set if there is a character in the specified slot")]
        private bool m_valueToSet;
        [SerializeField]
        [Tooltip("The CharacterSlot that will be checked")]
        private CharacterSlot m_slotToCheck;

        private Selectable m_selectable;

        private void Awake()
        {
            m_selectable = GetComponent<Selectable>();
        }

        private void Start()
        {
            GameObject charData = GameObject.FindGameObjectWithTag("CharacterData");
            if (charData)
            {
                CharacterData alienData = charData.GetComponent<CharacterData>();
                if (alienData)
                {
                    SelectedAlien type = alienData.GetCharacterInSlot(m_slotToCheck);
                    m_selectable.interactable = type.IsAlien() ? m_valueToSet : !m_valueToSet;
                }
            }
        }
    }
}
