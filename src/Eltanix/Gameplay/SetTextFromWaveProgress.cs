using Eltanix.UI.HUD;
using Eltanix.Waves;
using TMPro;
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Sets the attached <see cref="TextMeshPro"/> object to the format 
    /// <para> [number of waves cleared] / [number of waves required] </para>
    /// A reference to the <see cref="FiniteWaveManager"/> of the current level is used to get the wave information
    /// </summary>
    public class SetTextFromWaveProgress : MonoBehaviour
    {
        [Tooltip("A reference to the text to set")]
        [SerializeField]
        private TextMeshProUGUI m_textMesh;

        private void Start()
        {
            var waveManagerObject = GameObject.FindGameObjectWithTag("WaveManager");
            if (waveManagerObject)
            {
                var waveManager = waveManagerObject.GetComponent<FiniteWaveManager>();
                if (waveManager)
                {
                    // Set the initial values manually by invoking the event manually
                    OnWaveCompleted(waveManager.NumWavesCompleted, waveManager.NumWavesToComplete);
                    waveManager.OnWaveCompleted.AddListener(OnWaveCompleted);
                }
            }
        }

        private void OnDestroy()
        {
            var waveManagerObject = GameObject.FindGameObjectWithTag("WaveManager");
            if (waveManagerObject)
            {
                var waveManager = waveManagerObject.GetComponent<FiniteWaveManager>();
                if (waveManager)
                {
                    waveManager.OnWaveCompleted.RemoveListener(OnWaveCompleted);
                }
            }
        }

        private void OnWaveCompleted(int numWavesCompleted, int numWavesToComplete)
        {
            m_textMesh.text = string.Format("{0} / {1}", numWavesCompleted, numWavesToComplete);
        }
    }
}
