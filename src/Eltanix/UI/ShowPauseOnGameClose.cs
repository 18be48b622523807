/*
 * Opens the pause menu and freezes game time whenever the app loses focus or the system pauses it.
 * Setting Time.timeScale to zero stops scaled time, and nothing in this component restores it.
 */
using UnityEngine;

namespace Eltanix.UI
{
    public class ShowPauseOnGameClose : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("A reference to the pause menu GameObject")]
        private GameObject m_pauseMenu;

        private void ShowPause()
        {
            m_pauseMenu.SetActive(true);
            Time.timeScale = 0f;
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus)
            {
                ShowPause();
            }
        }

        private void OnApplicationPause(bool isPaused)
        {
            if (isPaused)
            {
                ShowPause();
            }
        }
    }
}
