/*
 * Once, at Start, finds the object tagged CharacterData and sets the target GameObject active to
 * m_valueToSet when the chosen slot holds an alien, and to the opposite otherwise. If the tagged
 * object or its CharacterData component is missing, the target keeps its current state. Later
 * changes to the slot are not tracked.
 */
using Eltanix.Gameplay;
using UnityEngine;

namespace Eltanix.UI
{
    public class SetActiveIfCharacterInSlot : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The GameObject that will be activated")]
        private GameObject m_gameObjectToActive;
        [SerializeField]
        [Tooltip("The value that will be set if there is a character in the specified slot")]
        private bool m_valueToSet;
        [SerializeField]
        [Tooltip("The CharacterSlot that will be checked")]
        private CharacterSlot m_slotToCheck;

        private void Start()
        {
            GameObject charData = GameObject.FindGameObjectWithTag("CharacterData");
            if (charData)
            {
                CharacterData alienData = charData.GetComponent<CharacterData>();
                if (alienData)
                {
                    SelectedAlien type = alienData.GetCharacterInSlot(m_slotToCheck);
                    m_gameObjectToActive.SetActive(type.IsAlien() ? m_valueToSet : !m_valueToSet);
                }
            }
        }
    }
}
