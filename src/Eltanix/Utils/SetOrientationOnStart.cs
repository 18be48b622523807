/*
 * Applies the ScreenOrientation chosen in the inspector once, in Start. Any later write to
 * Screen.orientation replaces it.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    public class SetOrientationOnStart : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [SerializeField]
        [Tooltip("The desired ScreenOrientation")]
        private ScreenOrientation m_targetOrientation;

        ///////////////////
        /// Unity Functions
        ///////////////////
        
        private void Start() 
        {
            Screen.orientation = m_targetOrientation;
        }
    }
}
