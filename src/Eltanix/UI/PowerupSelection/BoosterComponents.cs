/*
 * Holds editor-assigned references to a booster button's child objects for SelectedPowerup, which
 * reads the TextMeshProUGUI on BoosterText for the count label and, on the selected copy of a
 * booster, activates Selected and hides BoosterText.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

namespace Eltanix.UI.PowerupSelection
{
    /// <summary>
    /// This class simply stores references to child GameObjects
    /// </summary>
    public class BoosterComponents : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("The GameObject containing the booster's text")]
        [SerializeField]
        private GameObject m_boosterText;

        [Tooltip("The GameObject containing the selected Image")]
        [SerializeField]
        private GameObject m_selected;
#pragma warning restore 649

        #region PROPERTIES
        public GameObject BoosterText
        {
            get { return m_boosterText; }
        }

        public GameObject Selected
        {
            get { return m_selected; }
        }
        #endregion
    }
}
