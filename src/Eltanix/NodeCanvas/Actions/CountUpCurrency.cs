using NodeCanvas.Framework;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace Eltanix.NodeCanvas.Actions
{
    public class CountUpCurrency : ActionTask
    {
        #region BBParameters

        public BBParameter<AudioSource> audioSource;
        public BBParameter<TextMeshProUGUI> textMesh;
        public BBParameter<float> duration;
        public BBParameter<int> endValue;
        public BBParameter<int> startValue;

        #endregion

        #region Fields

        float m_elapsedTime;

        #endregion

        protected override void OnExecute ()
        {
            m_elapsedTime = 0;

            // If start and end are the same, end the action immediately.
            if (startValue.value == endValue.value)
            {
                EndAction (true);
            }
        }

        protected override void OnUpdate ()
        {
            float t = m_elapsedTime / duration.value;

            // Lerp the displayed value from start to end using Mathf.Lerp
            // Floor the value so it counts up in whole numbers
            int intValue = Mathf.FloorToInt (Mathf.Lerp (startValue.value, endValue.value, t));
            textMesh.value.text = intValue.ToString ();

            // Play the audio source
            if (!audioSource.value.isPlaying)
            {
                audioSource.value.Play ();
            }

            // End task if elapsed time meets/exceeds duration
            bool isDoneUpdating = m_elapsedTime >= duration.value;

            if (isDoneUpdating)
            {
                EndAction (true);
            }

            m_elapsedTime += Time.deltaTime;
        }
    }
}
