/*
 * In Start it reads from Globals.SaveData whether the configured head is unlocked. It then sets
 * the target Behaviour's enabled flag to m_valueToSet if the head is unlocked, or to its opposite
 * if not.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
    public class SetEnabledIfHeadUnlocked : MonoBehaviour
    {
        [Tooltip("The Behaviour that will be enabled if the head is unlocked")]
        [SerializeField]
        Behaviour m_behaviourToEnable;

        [Tooltip("The value that will be set if the head is unlocked")]
        [SerializeField]
        bool m_valueToSet;

        [Tooltip("The head that must be unlocked in order for the value to be set")]
        [SerializeField]
        SelfieModeHeads m_selfieModeHead;

        void Start()
        {
            bool isHeadUnlocked = Globals.SaveData.GetIsHeadUnlocked(m_selfieModeHead);
            // Example: m_valueToSet true with a locked head disables the Behaviour. The check runs
            // only once.
            m_behaviourToEnable.enabled = isHeadUnlocked ? m_valueToSet : !m_valueToSet;
        }
    }
}
