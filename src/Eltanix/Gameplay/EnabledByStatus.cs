/*
 * Holds the status meant to enable this object, keeping the object inactive from load and
 * deactivating it again whenever it despawns.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class EnabledByStatus : MonoBehaviour
    {
        [Tooltip("The Status that will cause this GameObject to be enabled")]
        [SerializeField]
        private Status m_status;

        /// <summary>
        /// Read-only view of the serialized status; nothing here ever activates the object.
        /// </summary>
        public Status Type => m_status;

        private void Awake()
        {
            base.gameObject.SetActive(value: false);
        }

        private void OnDespawned()
        {
            base.gameObject.SetActive(value: false);
        }
    }
}
