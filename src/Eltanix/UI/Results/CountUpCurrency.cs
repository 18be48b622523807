/*
 * Animates the results-screen token total: on the RESULTS_PLAY_COUNT_UP_ANIMATION event it reads
 * NumOmnitrixTokens from the GameState on the object tagged GameState, then Update counts the
 * label up from 0 to that total over m_countUpDuration seconds while the AudioSource plays, and
 * m_onCountUpComplete fires at the end. With no tokens the event fires at once and no counting
 * happens.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using Eltanix.Events;
using Eltanix.Gameplay;

namespace Eltanix.UI.Results
{
    /// <summary>
    /// This class is responsible for counting up the tokens collected during the level.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class CountUpCurrency : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("Duration (in seconds) of the count up")]
        [SerializeField]
        private float m_countUpDuration;

        [Tooltip("Reference to the text mesh to update")]
        [SerializeField]
        private TextMeshProUGUI m_textMesh;

        [Tooltip("Event emitted when the count up is complete")]
        [SerializeField]
        private UnityEvent m_onCountUpComplete;
#pragma warning restore 649

        // Private data members
        private AudioSource m_source;
        private float m_elapsedTime;
        private int m_currentOmnitrixTokens;
        /// <summary>
        /// Gates the work in Update; it is set only by the event handler and cleared when the count
        /// finishes.
        /// </summary>
        private bool m_shouldStartCounting;

        #region UNITY_MESSAGES
        private void Awake()
        {
            m_source = GetComponent<AudioSource>();
            m_elapsedTime = 0;
            m_currentOmnitrixTokens = 0;
            m_shouldStartCounting = false;
        }

        private void Start()
        {
            Globals.EventDispatcher.AddListener(GameEvents.RESULTS_PLAY_COUNT_UP_ANIMATION,
                OnPlayCountUpAnimation);
        }

        private void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.RESULTS_PLAY_COUNT_UP_ANIMATION,
                OnPlayCountUpAnimation);
        }

        private void OnPlayCountUpAnimation(Message msg)
        {
            GameObject gameManager = GameObject.FindGameObjectWithTag("GameState");
            if (gameManager)
            {
                GameState state = gameManager.GetComponent<GameState>();

                if (state)
                {
                    // If no GameState object or component is found, the count keeps its previous
                    // value, which is 0 from Awake.
                    m_currentOmnitrixTokens = state.NumOmnitrixTokens;
                }
            }

            // Only enable counting if the player captured tokens. Otherwise, mark
            // as complete
            if (m_currentOmnitrixTokens <= 0)
            {
                m_onCountUpComplete.Invoke();
            }
            else
            {
                m_shouldStartCounting = true;
            }
        }

        private void Update()
        {
            if (m_shouldStartCounting == true)
            {
                m_elapsedTime += Time.deltaTime;

                float percentComplete = m_elapsedTime / m_countUpDuration;
                // Mathf.Lerp clamps its fraction to 0..1, so the last frame, whose elapsed time
                // overshoots the duration, still shows the exact total; with 50 tokens over 2
                // seconds, at 0.5 seconds the fraction is 0.25 and 12.5 rounds to 12.
                int numberToDisplayOnScreen =
                    Mathf.RoundToInt(Mathf.Lerp(0, m_currentOmnitrixTokens, percentComplete));
                m_textMesh.text = numberToDisplayOnScreen.ToString();

                // Playing only when idle restarts the clip each time it ends, so the sound repeats
                // for the whole count.
                if (!m_source.isPlaying)
                {
                    m_source.Play();
                }

                bool countUpComplete = (m_elapsedTime >= m_countUpDuration);
                if (countUpComplete == true)
                {
                    m_shouldStartCounting = false;
                    m_onCountUpComplete.Invoke();
                }
            }
        }
        #endregion
    }
}
