using Eltanix.Events;
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Resets this object's health when the game is reset
    /// </summary>
    [RequireComponent(typeof(Health))]
    public class ResetHealthOnGameReset : MonoBehaviour
    {
        #region Member Variables

        /// <summary>
        /// Reference to the Health component
        /// </summary>
        Health m_health;

        #endregion

        #region UnityEvent Functions

        /// <summary>
        /// Initialize the members
        /// </summary>
        private void Awake()
        {
            m_health = GetComponent<Health>(); 
        }

        /// <summary>
        /// Called at the beginning of the first frame
        /// </summary>
        void Start()
        {
            Globals.EventDispatcher.AddListener(GameEvents.GAME_RESET, OnGameReset);
        }

        /// <summary>
        /// Called when this instance is being destroyed
        /// </summary>
        void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.GAME_RESET, OnGameReset);
        }

        #endregion

        #region Event Functions

        /// <summary>
        /// Callback for when the game is reset
        /// </summary>
        /// <param name="msg">The Message sent.</param>
        void OnGameReset(Message msg)
        {
            m_health.ResetHealth();
        }

        #endregion
    }
}
