using UnityEngine;

namespace Eltanix.UI.PauseMenu
{
    /// <summary>
    /// This class sets the time scale to 0 when it starts. This class was added to watch for the
    /// UI START event - that is early in an animation, so this object is deactivated while the
    /// event is handled. When it is activated again, there may be other code dependant on the
    /// timescale being 1 when starting. This small script ensures that the time scale is 0 when
    /// the time scale is needed
    /// </summary>
    public class SetTimescale0 : MonoBehaviour
    {
        #region UNITY_MESSAGES
        private void Start()
        {
            Time.timeScale = 0f;
        }
        #endregion
    }
}
