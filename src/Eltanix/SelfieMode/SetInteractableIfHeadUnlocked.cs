/*
 * Sets whether the Selectable on this GameObject is interactable from the unlock state of one
 * head. Awake caches the Selectable, and Start applies m_valueToSet if the head is unlocked or its
 * opposite if not.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.SelfieMode
{
    [RequireComponent(typeof(Selectable))]
    public class SetInteractableIfHeadUnlocked : MonoBehaviour
    {
        [Tooltip("The value that will be set if the head is unlocked")]
        [SerializeField]
        bool m_valueToSet;

        [Tooltip("The head that must be unlocked in order for the value to be set")]
        [SerializeField]
        SelfieModeHeads m_selfieModeHead;

        Selectable m_selectable;

        void Awake()
        {
            // RequireComponent makes sure a Selectable is present, and Awake runs before Start, so
            // Start can use the cached one.
            m_selectable = GetComponent<Selectable>();
        }

        void Start()
        {
            bool isHeadUnlocked = Globals.SaveData.GetIsHeadUnlocked(m_selfieModeHead);
            m_selectable.interactable = isHeadUnlocked ? m_valueToSet : !m_valueToSet;
        }
    }
}
