/*
 * Fills an Image in proportion to a boss's current health out of its maximum. It updates whenever
 * the stat changes after Setup.
 */
using Eltanix.Gameplay;
using UnityEngine.UI;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    [RequireComponent(typeof(Image))]
    public class BossHealthBar : MonoBehaviour
    {
        private Image m_fill = null;

        private Gameplay.Health m_health;

        private void Awake()
        {
            m_fill = GetComponent<Image>();
        }

        /// <summary>
        /// Must run after Awake, because it uses the cached Image. A health of 30 out of 120 gives
        /// a fill of 0.25.
        /// </summary>
        public void Setup(Gameplay.Health health)
        {
            m_health = health;

            m_fill.fillAmount = m_health.Stat.Value / m_health.Stat.Max;

            m_health.Stat.OnValueChanged.AddListener(OnValueChanged);
        }

        /// <summary>
        /// Removes the listener that Setup added.
        /// </summary>
        private void OnDespawned()
        {
            m_health.Stat.OnValueChanged.RemoveListener(OnValueChanged);
        }

        /// <summary>
        /// The arguments are ignored; the ratio is read again from the stat.
        /// </summary>
        private void OnValueChanged(float newHealth, float oldHealth)
        {
            m_fill.fillAmount = m_health.Stat.Value / m_health.Stat.Max;
        }
    }
}
