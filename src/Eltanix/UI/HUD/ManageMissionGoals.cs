/*
 * Slides the mission goals panel onscreen when progress is reported while any tracked mission is
 * still unsatisfied, and slides it back after a delay. Each MISSION_GOAL_PROGRESS event first
 * clears the flag, then sets it again if a tracked mission's condition is unsatisfied. The
 * property setter restarts the countdown and drives the Animator bool. Update counts the delay
 * down while the flag is set and clears it at zero.
 */
using Eltanix.Events;
using Eltanix.Missions;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Manages animation of mission goals elements.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class ManageMissionGoals : MonoBehaviour
    {
        private Animator m_animator;

        private float m_elapsedTime;

        private bool m_shouldMoveOnscreen;

        [Tooltip("The delay (in seconds) before moving offscreen")]
        [SerializeField]
        private float m_delayBeforeMoving;

        [Tooltip("The missions being tracked")]
        [SerializeField]
        private MissionSource[] m_missionsToTrack;

        private bool ShouldMoveOnscreen
        {
            get
            {
                return m_shouldMoveOnscreen;
            }

            set
            {
                m_shouldMoveOnscreen = value;
                // Every assignment, true or false, restarts the countdown, so each new progress
                // event keeps the panel onscreen for a full delay; e.g. with a 3 s delay, events
                // at 0 s and 2 s move it offscreen at about 5 s.
                m_elapsedTime = m_delayBeforeMoving;
                m_animator.SetBool("ShouldMoveOnscreen", value);
            }
        }

        private void Awake()
        {
            m_animator = GetComponent<Animator>();

            m_elapsedTime = 0f;
            m_shouldMoveOnscreen = false;
        }

        private void Start()
        {
            Globals.EventDispatcher.AddListener(GameEvents.MISSION_GOAL_PROGRESS,
                                                OnMissionGoalProgress);
        }

        private void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.MISSION_GOAL_PROGRESS,
                                                   OnMissionGoalProgress);
        }

        private void Update()
        {
            if (ShouldMoveOnscreen)
            {
                m_elapsedTime -= Time.deltaTime;

                // Setting false here also resets m_elapsedTime, which has no effect because the
                // countdown only runs while the flag is true.
                if (m_elapsedTime <= 0f)
                {
                    ShouldMoveOnscreen = false;
                }
            }
        }

        private void OnMissionGoalProgress(Message msg)
        {
            ShouldMoveOnscreen = false;

            for (int i = 0; i < m_missionsToTrack.Length; i++)
            {
                MissionSource missionSource = m_missionsToTrack[i];

                // Missions without a Mission or Condition are skipped; one unsatisfied mission is
                // enough to bring the panel onscreen.
                if (missionSource.Mission != null
                    && missionSource.Mission.Condition != null
                    && !missionSource.Mission.Condition.IsSatisfied())
                {
                    ShouldMoveOnscreen = true;
                    break;
                }
            }
        }
    }
}
