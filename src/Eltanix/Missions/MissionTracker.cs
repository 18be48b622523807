/*
 * Drives the condition of the mission supplied by the MissionSource on the same object. The
 * condition gets OnAdded at Start and on each game reset, OnUpdated every frame, and OnRemoved
 * when the game ends in success or in failure. Event listeners are registered only while the
 * component is enabled.
 */
using Eltanix.Events;
using UnityEngine;

namespace Eltanix.Missions
{
    public class MissionTracker : MonoBehaviour
    {
        #region Fields

        private MissionSource m_missionSource;

        #endregion

        #region MonoBehaviour

        private void Awake ()
        {
            m_missionSource = GetComponent <MissionSource> ();
        }

        private void OnEnable ()
        {
            Globals.EventDispatcher.AddListener (GameEvents.GAME_OVER_SUCCESS, OnGameOver);
            Globals.EventDispatcher.AddListener (GameEvents.GAME_OVER_FAILURE, OnGameOver);
            Globals.EventDispatcher.AddListener (GameEvents.GAME_RESET, OnGameReset);
        }

        private void OnDisable ()
        {
            Globals.EventDispatcher.RemoveListener (GameEvents.GAME_OVER_SUCCESS, OnGameOver);
            Globals.EventDispatcher.RemoveListener (GameEvents.GAME_OVER_FAILURE, OnGameOver);
            Globals.EventDispatcher.RemoveListener (GameEvents.GAME_RESET, OnGameReset);
        }

        private void Start ()
        {
            // Each hook checks both the mission and its condition. MissionSource returns null for
            // an unhandled goal, and a mission may have no condition.
            if (m_missionSource.Mission != null && m_missionSource.Mission.Condition != null)
            {
                m_missionSource.Mission.Condition.OnAdded ();
            }
        }

        private void Update ()
        {
            if (m_missionSource.Mission != null && m_missionSource.Mission.Condition != null)
            {
                m_missionSource.Mission.Condition.OnUpdated ();
            }
        }
        #endregion

        /// <summary>
        /// A reset sends the condition the same OnAdded call it received at Start, for the new
        /// attempt.
        /// </summary>
        private void OnGameReset (Message msg)
        {
            if (m_missionSource.Mission != null && m_missionSource.Mission.Condition != null)
            {
                m_missionSource.Mission.Condition.OnAdded ();
            }
        }

        /// <summary>
        /// Success and failure share this handler, so the condition is removed either way. Whether
        /// a reward is earned is decided later, through IsSatisfied in GetRewardFor.
        /// </summary>
        private void OnGameOver (Message msg)
        {
            if (m_missionSource.Mission != null && m_missionSource.Mission.Condition != null)
            {
                m_missionSource.Mission.Condition.OnRemoved ();
            }
        }
    }
}
