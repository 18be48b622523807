/*
 * Keeps this GameObject alive across scene loads, marking it in Awake before any Start runs.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    public class MakeGameObjectPersistent : MonoBehaviour
    {
        ///////////////////
        /// Unity Functions
        ///////////////////
        private void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
