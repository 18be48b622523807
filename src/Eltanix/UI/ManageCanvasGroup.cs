using UnityEngine;
using UnityEngine.Events;
using Eltanix.Events;

namespace Eltanix.UI
{
    /// <summary>
    /// This class listens for messages and sets whether the canvas group is interactable
    /// and blocks raycasts.
    /// <para />
    /// This script requires a CanvasGroup component to be on the same GameObject
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class ManageCanvasGroup : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("The value that will be set when the message is received")]
        [SerializeField]
        private bool m_valueToSet;

        [Tooltip("The message to listen for")]
        [SerializeField]
        private GameEvents m_messageToListenFor;
#pragma warning restore 649

        // Private data members
        private CanvasGroup m_group;

        #region UNITY_MESSAGES
        private void Awake()
        {
            m_group = GetComponent<CanvasGroup>();
        }

        private void OnEnable()
        {
            Globals.EventDispatcher.AddListener(m_messageToListenFor, OnMessageReceived);
        }

        private void OnDisable()
        {
            Globals.EventDispatcher.RemoveListener(m_messageToListenFor, OnMessageReceived);
        }
        #endregion

        /// <summary>
        /// This method watches for the specified message
        /// </summary>
        /// <param name="msg">The message that was received</param>
        private void OnMessageReceived(Message msg)
        {
            m_group.interactable = m_valueToSet;
            m_group.blocksRaycasts = m_valueToSet;
        }
    }
}
