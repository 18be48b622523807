/*
 * Hides the shared loading screen in Start, using the LoadingScreen that the required
 * InstantiateOrGetLoadingScreen resolved in its Awake, which runs first.
 */
using UnityEngine;

namespace Eltanix.Loading
{
    [RequireComponent (typeof (InstantiateOrGetLoadingScreen))]
    public class HideLoadingScreenOnStart : MonoBehaviour
    {
        private InstantiateOrGetLoadingScreen m_instantiateOrGetLoadingScreen;

        private void Awake ()
        {
            m_instantiateOrGetLoadingScreen = GetComponent <InstantiateOrGetLoadingScreen> ();
        }

        private void Start ()
        {
            m_instantiateOrGetLoadingScreen.LoadingScreen.HideLoadingScreen ();
        }
    }
}
