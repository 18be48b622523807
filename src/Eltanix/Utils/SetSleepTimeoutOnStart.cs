/*
 * At Start, sets the device sleep timeout from the inspector mode, either keeping the screen awake
 * or returning it to the system default.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    public class SetSleepTimeoutOnStart : MonoBehaviour
    {
        [Tooltip("Should the device never sleep? Or should the device use the default setting?")]
        [SerializeField]
        private SleepTimeoutMode m_mode;

        private void Start() 
        {
            // A mode value that matches neither case leaves Screen.sleepTimeout unchanged.
            switch (m_mode) 
            {
                case SleepTimeoutMode.NEVER_SLEEP:
                    Screen.sleepTimeout = SleepTimeout.NeverSleep;
                    break;
                
                // This restores the device's own timeout, undoing a never-sleep setting made
                // earlier.
                case SleepTimeoutMode.SYSTEM_SETTING:        
                    Screen.sleepTimeout = SleepTimeout.SystemSetting;
                    break;
            }
        }
    }
}
