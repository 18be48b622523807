/*
 * Tags a GameObject with a selfie head picked in the inspector and exposes it read-only through
 * SelfieModeHead.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
    public class SelfieModeHeadsInfo : MonoBehaviour
    {
        [Tooltip("The AR selfie mode head associated with this GameObject")]
        [SerializeField]
        SelfieModeHeads m_selfieModeHead;

        public SelfieModeHeads SelfieModeHead
        {
            get { return m_selfieModeHead; }
        }
    }
}
