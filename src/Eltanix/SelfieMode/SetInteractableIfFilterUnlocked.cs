/*
 * Sets whether the Selectable on this GameObject is interactable from the unlock state of one
 * filter. Awake caches the Selectable, and Start applies m_valueToSet if the filter is unlocked or
 * its opposite if not.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.SelfieMode
{
    [RequireComponent(typeof(Selectable))]
    public class SetInteractableIfFilterUnlocked : MonoBehaviour
    {
        [Tooltip("The value that will be set if the filter is unlocked")]
        [SerializeField]
        bool m_valueToSet;

        [Tooltip("The filter that must be unlocked in order for the value to be set")]
        [SerializeField]
        SelfieModeFilters m_filter;

        Selectable m_selectable;

        void Awake()
        {
            // RequireComponent makes sure a Selectable is present, and Awake runs before Start, so
            // Start can use the cached one.
            m_selectable = GetComponent<Selectable>();
        }

        void Start()
        {
            bool isHeadUnlocked = Globals.SaveData.GetIsFilterUnlocked(m_filter);
            m_selectable.interactable = isHeadUnlocked ? m_valueToSet : !m_valueToSet;
        }
    }
}
