/*
 * Keeps a GameObject's active state in line with whether one character is unlocked in the save
 * data. Unlocked gives m_valueToSet and locked gives its opposite, so a value of false hides the
 * object once the character unlocks.
 */
using Eltanix.Gameplay;
using Eltanix.Save;
using UnityEngine;

namespace Eltanix.UI
{
    public class SetActiveIfCharacterUnlocked : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The GameObject that will become active if the specified character is unlocked")]
        private GameObject m_gameObjectToSetActive;
        [SerializeField]
        [Tooltip("The character that must be unlocked to activate this GameObject")]
        private AlienFormType m_alienFormType;
        [SerializeField]
        [Tooltip("The value that will be set when this character is unlocked")]
        private bool m_valueToSet;

        private void Start()
        {
            // Applies the current save state once before subscribing, so the object is right even
            // if no save change ever follows. OnDestroy removes the listener.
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
            m_gameObjectToSetActive.SetActive(isUnlocked ? m_valueToSet : !m_valueToSet);
        }
    }
}
