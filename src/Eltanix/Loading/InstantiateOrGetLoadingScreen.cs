/*
 * Finds the object tagged LoadingScreen, or instantiates the prefab and keeps it across scene
 * loads. Its LoadingScreen component is cached in Awake so that sibling components can use it from
 * Start onward.
 */
using UnityEngine;

namespace Eltanix.Loading
{
    public class InstantiateOrGetLoadingScreen : MonoBehaviour
    {
        #region Fields

        [Tooltip ("A reference to the loading screen prefab")]
        [SerializeField]
        private GameObject m_loadingScreenPrefab;

        private LoadingScreen m_loadingScreen;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the loading screen.
        /// </summary>
        /// <value>The loading screen.</value>
        public LoadingScreen LoadingScreen { get { return m_loadingScreen; } }

        #endregion

        #region MonoBehaviour

        private void Awake ()
        {
            GameObject loadingScreen = GameObject.FindGameObjectWithTag ("LoadingScreen");

            // Reuse depends on the tag. A scene that finds the persisted instance shares it, but
            // the lookup only succeeds if the prefab itself carries the LoadingScreen tag.
            if (!loadingScreen)
            {
                loadingScreen = Instantiate (m_loadingScreenPrefab, Vector3.zero, Quaternion.identity);
                DontDestroyOnLoad (loadingScreen);
            }

            m_loadingScreen = loadingScreen.GetComponent <LoadingScreen> ();
        }
        #endregion
    }
}
