/*
 * Listens for GAME_OVER_QUIT from Start until the component is destroyed. When the event fires, it
 * moves this GameObject into whichever scene is active at that moment.
 */
using Eltanix.Events;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Eltanix.Missions
{
    public class CleanupMissionTrackerOnQuit : MonoBehaviour
    {
        private void Start ()
        {
            Globals.EventDispatcher.AddListener (GameEvents.GAME_OVER_QUIT, OnGameOverQuit);
        }

        private void OnDestroy ()
        {
            // The listener is removed with the same handler, so the dispatcher keeps no callback
            // to a destroyed component.
            Globals.EventDispatcher.RemoveListener (GameEvents.GAME_OVER_QUIT, OnGameOverQuit);
        }

        /// <summary>
        /// Moves the GameObject to the active scene when quitting a level.
        /// </summary>
        /// <param name="msg">Message.</param>
        private void OnGameOverQuit (Message msg)
        {
            Scene currentScene = SceneManager.GetActiveScene ();
            SceneManager.MoveGameObjectToScene (gameObject, currentScene);
        }
    }
}
