/*
 * In Start it reads from Globals.SaveData whether the configured filter is unlocked. It then sets
 * the target GameObject active to m_valueToSet if the filter is unlocked, or to the opposite value
 * if it is not.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
    public class SetActiveIfFilterUnlocked : MonoBehaviour
    {
        [Tooltip("The GameObject that will be activated if the filter is unlocked")]
        [SerializeField]
        GameObject m_gameObjectToActivate;

        [Tooltip("The value that will be set if the filter is unlocked")]
        [SerializeField]
        bool m_valueToSet;

        [Tooltip("The filter that must be unlocked in order for the value to be set")]
        [SerializeField]
        SelfieModeFilters m_filter;

        void Start()
        {
            bool isFilterUnlocked = Globals.SaveData.GetIsFilterUnlocked(m_filter);
            // Example: with m_valueToSet false, an unlocked filter hides the object and a locked
            // one shows it. The check runs only once, in Start.
            m_gameObjectToActivate.SetActive(isFilterUnlocked ? m_valueToSet : !m_valueToSet);
        }
    }
}
