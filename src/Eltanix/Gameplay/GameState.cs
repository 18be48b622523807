/*
 * Records a run's outcome, how long play lasted and how many tokens were earned, driven by
 * game-over and reset messages from the global dispatcher. Reset starts a fresh tally, each
 * game-over message stamps the stop time and token count, and a reset message folds the finished
 * span into the running total.
 */
using UnityEngine;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    public class GameState : MonoBehaviour
    {
        // State we're in
        private GameStates m_state;
        // The time passed during the duration of time we play
        private float m_elapsedTime;
        // The timer value since we started or resumed the game
        private float m_startTime;
        // The timer value since we last paused the game
        private float m_stopTime;
        private int m_numOmnitrixTokensAtStart;
        private int m_numOmnitrixTokensAtStop;

        public GameStates State
        {
            get { return m_state; }
        }

        public float ElapsedTime
        {
            // For example, start 5 and stop 65 with nothing accumulated gives 60. After a reset
            // message at 100 and another game over at 160, it reads 60 + 60 = 120.
            get { return m_elapsedTime + (m_stopTime - m_startTime); }
        }

        public int NumOmnitrixTokens
        {
            get { return m_numOmnitrixTokensAtStop - m_numOmnitrixTokensAtStart; }
        }

        private void Start()
        {
            Globals.EventDispatcher.AddListener(GameEvents.GAME_OVER_FAILURE, OnGameOverFailure);
            Globals.EventDispatcher.AddListener(GameEvents.GAME_OVER_SUCCESS, OnGameOverSuccess);
            Globals.EventDispatcher.AddListener(GameEvents.GAME_RESET, OnGameReset);
        }

        private void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.GAME_OVER_FAILURE, OnGameOverFailure);
            Globals.EventDispatcher.RemoveListener(GameEvents.GAME_OVER_SUCCESS, OnGameOverSuccess);
            Globals.EventDispatcher.RemoveListener(GameEvents.GAME_RESET, OnGameReset);
        }

        private void OnGameOverFailure(Message msg)
        {
            m_state = GameStates.FAILURE;
            m_stopTime = Time.time;
            m_numOmnitrixTokensAtStop = Globals.SaveData.NumOmnitrixTokens;
        }

        private void OnGameOverSuccess(Message msg)
        {
            m_state = GameStates.SUCCESS;
            m_stopTime = Time.time;
            m_numOmnitrixTokensAtStop = Globals.SaveData.NumOmnitrixTokens;
        }

        private void OnGameReset(Message msg)
        {
            // The total is taken before the timestamps are overwritten, or the last span would be
            // lost. State and token counts are left as they were.
            m_elapsedTime = ElapsedTime;
            m_startTime = Time.time;
            m_stopTime = Time.time;
        }

        public void Reset()
        {
            m_state = GameStates.FAILURE;
            m_elapsedTime = 0f;
            m_startTime = Time.time;
            m_stopTime = Time.time;
            m_numOmnitrixTokensAtStart = Globals.SaveData.NumOmnitrixTokens;
            m_numOmnitrixTokensAtStop = Globals.SaveData.NumOmnitrixTokens;
        }

        public void DoubleOmnitrixTokens()
        {
            // Adds the run's gain once more and saves it. Start 10 and stop 25 give a gain of 15,
            // so stop and the saved count become 40 and NumOmnitrixTokens reads 30.
            int gain = NumOmnitrixTokens;
            m_numOmnitrixTokensAtStop += gain;
            Globals.SaveData.NumOmnitrixTokens = m_numOmnitrixTokensAtStop;
        }
    }
}
