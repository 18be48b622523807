using UnityEngine.UI;
using TMPro;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Class to hold a reference to the boss health bar and text in one MonoBehaviour
    /// </summary>
    public class BossHealthBarComponents : MonoBehaviour
    {
        /// <summary>
        /// Reference to the component updating the boss's health
        /// </summary>
        [Tooltip("Reference to the component updating the boss's health")]
        [SerializeField]
        private BossHealthBar m_healthBar = null;

        /// <summary>
        /// Reference to the component that will display the boss's name
        /// </summary>
        [SerializeField]
        [Tooltip("Reference to the component that will display the boss's name")]
        private TextMeshProUGUI m_bossName = null;

        /// <summary>
        /// Reference to the component that will display the boss's icon
        /// </summary>
        [SerializeField]
        [Tooltip("Reference to the component that will display the boss's icon")]
        private Image m_icon = null;

        public BossHealthBar HealthBar
        {
            get { return m_healthBar; }
        }

        public TextMeshProUGUI BossName
        {
            get { return m_bossName; }
        }

        public Image BossIcon
        {
            get { return m_icon; }
        }
    }
}
