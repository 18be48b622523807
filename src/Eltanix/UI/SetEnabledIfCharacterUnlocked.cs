/*
 * Tracks one character's unlock state in the save data and sets a target Behaviour's enabled flag
 * from it: m_valueToSet when the character is unlocked, and the opposite when it is locked.
 */
using Eltanix.Gameplay;
using Eltanix.Save;
using UnityEngine;

namespace Eltanix.UI
{
    public class SetEnabledIfCharacterUnlocked : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The Behaviour that will be enabled if the character is unlocked")]
        private Behaviour m_behaviour;
        [SerializeField]
        [Tooltip("The character who must be unlocked to enable the specified Behaviour")]
        private AlienFormType m_alienFormType;
        [SerializeField]
        [Tooltip("The value that will be set when this character is unlocked")]
        private bool m_valueToSet;

        private void Start()
        {
            // Applied once immediately and then on every save change until OnDestroy removes the
            // listener, so the flag follows unlocks made while this component is alive.
            OnSaveDataModified(Globals.SaveData);
            Globals.SaveData.OnSaveDataModified.AddListener(OnSaveDataModified);
        }

        private void OnDestroy()
        {
            Globals.SaveData.OnSaveDataModified.RemoveListener(OnSaveDataModified);
        }

        private void OnSaveDataModified(SaveData data)
        {
            bool isUnlocked = data.GetIsCharacterUnlocked(m_alienFormType);
            m_behaviour.enabled = isUnlocked ? m_valueToSet : !m_valueToSet;
        }
    }
}
