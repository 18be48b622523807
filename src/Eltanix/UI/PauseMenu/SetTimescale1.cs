using UnityEngine;

namespace Eltanix.UI.PauseMenu
{
    /// <summary>
    /// This class sets the time scale to 1 when it starts. This class was added to watch for the
    /// UI END event - that is early in an animation, so this object is deactivated while the
    /// event is handled. When it is activated again, there may be other code dependant on the
    /// timescale being 0 when starting. This small script ensures that the time scale is 1 when
    /// the time scale is needed
    /// </summary>
    public class SetTimescale1 : MonoBehaviour
    {
        #region UNITY_MESSAGES
        private void Start()
        {
            Time.timeScale = 1f;
        }
        #endregion
    }
}
