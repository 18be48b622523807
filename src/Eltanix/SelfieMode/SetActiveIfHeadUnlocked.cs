/*
 * In Start it reads from Globals.SaveData whether the configured head is unlocked. It then sets
 * the target GameObject active to m_valueToSet if the head is unlocked, or to the opposite value
 * if it is not.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
    public class SetActiveIfHeadUnlocked : MonoBehaviour
    {
        [Tooltip("The GameObject that will be activated if the head is unlocked")]
        [SerializeField]
        GameObject m_gameObjectToActivate;

        [Tooltip("The value that will be set if the filter is unlocked")]
        [SerializeField]
        bool m_valueToSet;

        [Tooltip("The head that must be unlocked in order for the value to be set")]
        [SerializeField]
        SelfieModeHeads m_selfieModeHead;

        void Start()
        {
            bool isHeadUnlocked = Globals.SaveData.GetIsHeadUnlocked(m_selfieModeHead);
            // Example: with m_valueToSet true, a locked head leaves the object inactive. The check
            // is not repeated after Start.
            m_gameObjectToActivate.SetActive(isHeadUnlocked ? m_valueToSet : !m_valueToSet);
        }
    }
}
