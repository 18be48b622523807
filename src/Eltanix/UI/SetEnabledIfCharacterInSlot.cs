/*
 * At Start only, enables or disables a target Behaviour by whether the chosen character slot holds
 * an alien: m_valueToSet if it does, its opposite if not. The lookup goes through the object
 * tagged CharacterData. If that object or its CharacterData component is absent, the Behaviour is
 * left unchanged.
 */
using Eltanix.Gameplay;
using UnityEngine;

namespace Eltanix.UI
{
    public class SetEnabledIfCharacterInSlot : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The Behaviour that will be enabled")]
        private Behaviour m_behaviourToEnable;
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
                    m_behaviourToEnable.enabled = type.IsAlien() ? m_valueToSet : !m_valueToSet;
                }
            }
        }
    }
}
