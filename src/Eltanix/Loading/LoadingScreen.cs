using UnityEngine;

namespace Eltanix.Loading
{
    public class LoadingScreen : MonoBehaviour
    {

        private const string IS_LOADING_PARAMETER = "IsLoading";

        #region Serialize Fields

        [Tooltip ("The Animator for the loading screen")]
        [SerializeField]
        private Animator m_animator;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this <see cref="Eltanix.Loading.LoadingScreen"/> is showing.
        /// </summary>
        /// <value><c>true</c> if is showing; otherwise, <c>false</c>.</value>
        public bool IsShowing { get; private set; }
        #endregion

        #region MonoBehaviour

        private void Start ()
        {
            IsShowing = m_animator.GetBool (IS_LOADING_PARAMETER);
        }
        #endregion

        #region Public

        /// <summary>
        /// Shows the loading screen.
        /// </summary>
        public void ShowLoadingScreen ()
        {
            IsShowing = true;
            m_animator.SetBool (IS_LOADING_PARAMETER, IsShowing);
        }

        /// <summary>
        /// Hides the loading screen.
        /// </summary>
        public void HideLoadingScreen ()
        {
            IsShowing = false;
            m_animator.SetBool (IS_LOADING_PARAMETER, IsShowing);
        }
        #endregion
    }
}
