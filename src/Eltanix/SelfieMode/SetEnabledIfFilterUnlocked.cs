/*
 * In Start it reads from Globals.SaveData whether the configured filter is unlocked. It then sets
 * the target Behaviour's enabled flag to m_valueToSet if the filter is unlocked, or to its
 * opposite if not.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
    public class SetEnabledIfFilterUnlocked : MonoBehaviour
    {
        [Tooltip("The Behaviour that will be enabled if the filter is unlocked")]
        [SerializeField]
        Behaviour m_behaviourToEnable;

        [Tooltip("The value that will be set if the filter is unlocked")]
        [SerializeField]
        bool m_valueToSet;

        [Tooltip("The filter that must be unlocked in order for the value to be set")]
        [SerializeField]
        SelfieModeFilters m_filter;

        void Start()
        {
            bool isHeadUnlocked = Globals.SaveData.GetIsFilterUnlocked(m_filter);
            // Example: m_valueToSet false with a locked filter enables the Behaviour. The check
            // runs only once.
            m_behaviourToEnable.enabled = isHeadUnlocked ? m_valueToSet : !m_valueToSet;
        }
    }
}
