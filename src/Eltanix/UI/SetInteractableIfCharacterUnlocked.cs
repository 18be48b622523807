/*
 * Drives the sibling Selectable's interactable flag from one character's unlock state:
 * m_valueToSet when unlocked, its opposite when locked. The flag is updated whenever the save data
 * changes.
 */
using Eltanix.Gameplay;
using Eltanix.Save;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI
{
    [RequireComponent(typeof(Selectable))]
    public class SetInteractableIfCharacterUnlocked : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The character who must be unlocked for this Selectable to be interactable")]
        private AlienFormType m_alienFormType;
        [SerializeField]
        [Tooltip("The value that will be set when this character is unlocked")]
        private bool m_valueToSet;

        private Selectable m_selectable;

        private void Awake()
        {
            m_selectable = GetComponent<Selectable>();
        }

        private void Start()
        {
            // The first call covers the state at load, because the listener fires only on later
            // changes. Unity runs Awake before Start, so the Selectable is already cached here.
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
            m_selectable.interactable = isUnlocked ? m_valueToSet : !m_valueToSet;
        }
    }
}
