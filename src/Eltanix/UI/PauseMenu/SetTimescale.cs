using UnityEngine;

namespace Eltanix.UI.PauseMenu
{
    /// <summary>
    /// This class sets the time scale to 0 or 1
    /// </summary>
    public class SetTimescale : MonoBehaviour
    {
        /// <summary>
        /// This method sets the time scale to 1
        /// </summary>
        public void TimeScale1()
        {
            Time.timeScale = 1f;
        }

        /// <summary>
        /// This method sets the time scale to 0
        /// </summary>
        public void TimeScale0()
        {
            Time.timeScale = 0f;
        }
    }
}
